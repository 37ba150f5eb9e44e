/*
 * Declares shared definitions that have no behaviour of their own: integer update-mode constants
 * with one process-wide mode field, int-backed enumerations whose member names spell out option
 * keywords, and structs laid out for copying to and from native memory. Each struct uses
 * sequential layout with Pack = 1, so its fields sit back to back in declaration order without
 * padding. Every text-like field is a byte array marshalled inline at a fixed length. Nothing here
 * converts between the enums and those byte fields, so code that fills a struct from an enum
 * value, or reads text out of one, does that conversion itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ASAP2Generator
{
	/// <summary>
	/// Mode values are held as static ints rather than as an enum. The non-zero values 1, 2 and 4
	/// are distinct bits and can be OR-ed together: NO_MODULE | NO_DATATYPE gives 5. ALL is 0 and
	/// so sets no bit.
	/// </summary>
	public class UpdateType
	{
		public UpdateType()
		{}
		
		/// <summary>
		/// These fields are static but neither const nor readonly, so an assignment anywhere
		/// changes the value seen by every reader in the process.
		/// </summary>
		public static int ALL			= 0 ;
		public static int	NO_MODULE	= 1;
		public static int	NO_TYPE		= 2;
		public static int	NO_DATATYPE = 4;
	}

	public class FileTypeUpdate
	{
		/// <summary>
		/// This is a single static value shared by the whole process. It starts at 0, the value
		/// UpdateType.ALL is initialised to, and keeps it until some code assigns it.
		/// </summary>
		public static int UpdateMode;
	}

    /// <summary>
    /// Represents the AddressType enumeration.
    /// </summary>
    public enum AddressType : int
    {
        /// <summary>
        /// The enums here are int-backed with explicit values, so casting a member to int gives the
        /// number written beside it, and reordering members does not change those numbers.
        /// </summary>
        PBYTE = 0,
        PWORD = 1,
        PLONG = 2,
        DIRECT = 3
    }

    /// <summary>
    /// Represents the AxisType enumeration.
    /// </summary>
    public enum AxisType : int
    {
        FIX_AXIS = 0,
        STD_AXIS = 1,
        COM_AXIS = 2
    }

    /// <summary>
    /// Represents the ByteOrder enumeration.
    /// </summary>
    public enum ByteOrder : int
    {
        MSB_FIRST = 0,
        MSB_LAST = 1
    }

    /// <summary>
    /// Represents the CalibrationAccess enumeration.
    /// </summary>
    public enum CalibrationAccess : int
    {
        CALIBRATION = 0,
        NO_CALIBRATION = 1,
        NOT_IN_MCD_SYSTEM = 2,
        OFFLINE_CALIBRATION = 3
    }

    /// <summary>
    /// Represents the CharacteristicType enumeration.
    /// </summary>
    public enum CharacteristicType : int
    {
        VALUE = 0,
        CURVE = 1,
        MAP = 2
    }

    /// <summary>
    /// Represents the ConversionType enumeration.
    /// </summary>
    public enum ConversionType : int
    {
        TAB_INTP = 0,
        TAB_NOINTP = 1,
        TAB_VERB = 2,
        RAT_FUNC = 3,
        FORM = 4
    }

    /// <summary>
    /// Represents the DaqType enumeration.
    /// </summary>
    public enum DaqType : int
    {
        DYNAMIC = 0,
        STATIC = 1
    }

    /// <summary>
    /// Represents the DataType enumeration.
    /// </summary>
    public enum DataType : int
    {
        /// <summary>
        /// Values run from 0 to 8 without gaps. An int outside that range still casts to DataType
        /// without error; it just matches no named member.
        /// </summary>
        UBYTE = 0,
        SBYTE = 1,
        UWORD = 2,
        SWORD = 3,
        ULONG = 4,
        SLONG = 5,
        FLOAT32_IEEE = 6,
        FLOAT64_IEEE = 7,
        FLOAT32_TASKING = 8
    }

    /// <summary>
    /// Represents the DefaultFloat enumeration.
    /// </summary>
    public enum DefaultFloat : int
    {
        IEEE_FLOAT = 0,
        TASKING_FLOAT = 1
    }

    /// <summary>
    /// Represents the DefaultNameType enumeration.
    /// </summary>
    public enum DefaultNameType : int
    {
        TYPE_NAME_FULL = 0,
        TYPE_NAME_NOMODULENAME = 1,
        TYPE_NAME_ITEMONLY = 2
    }

    /// <summary>
    /// Represents the DepositType enumeration.
    /// </summary>
    public enum DepositType : int
    {
        ABSOLUTE = 0,
        DIFFERENCE = 1,
    }

    /// <summary>
    /// Represents the FixAxisPointsCalc enumeration.
    /// </summary>
    public enum FixAxisPointsCalc : int
    {
        FIX_AXIS_PAR = 0,
        FIX_AXIS_PAR_DIST = 1,
        FIX_AXIS_PAR_LIST = 2
    }

    /// <summary>
    /// Represents the IndexMode enumeration.
    /// </summary>
    public enum IndexMode : int
    {
        COLUMN_DIR = 0,
        ROW_DIR = 1,
        ALTERNATE_WITH_X = 2,
        ALTERNATE_WITH_Y = 3,
        ALTERNATE_CURVES = 4
    }

    /// <summary>
    /// Represents the IndexOrder enumeration.
    /// </summary>
    public enum IndexOrder : int
    {
        INDEX_INCR = 0,
        INDEX_DECR = 1
    }

    /// <summary>
    /// Represents the LoadFileType enumeration.
    /// </summary>
    public enum LoadFileType : int
    {
        IEEE695 = 0,
        ELF = 1,
        COFF = 2,
        KEIL166 = 3,
        OMF166 = 4
    }

    /// <summary>
    /// Represents the MessageDlgResult enumeration.
    /// </summary>
    public enum MessageDlgResult : int
    {
        /// <summary>
        /// These numbers differ from Windows Forms DialogResult, where Yes is 6, so the two types
        /// cannot be cast into each other and keep their meaning.
        /// </summary>
        Yes = 0,
        YesToAll = 1,
        No = 2,
        NoToAll = 3,
        Cancel = 4
    }

    /// <summary>
    /// Represents the VariableUpdateType enumeration.
    /// </summary>
    public enum VariableUpdateType : int
    {
        /// <summary>
        /// Only FULL_UPDATE has an explicit value. ADDRESS_TYPE_ONLY and ADDRESS_ONLY take 1 and 2
        /// by position, so inserting a member before them shifts their numbers.
        /// </summary>
        FULL_UPDATE = 0,
        ADDRESS_TYPE_ONLY,
        ADDRESS_ONLY
    }

    /// <summary>
    /// Represents the a2lAxisDesc structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lAxisDesc
    {
        /// <summary>
        /// Each ByValArray field occupies exactly its SizeConst elements inline, and the managed
        /// array is meant to be allocated at that length. In this struct the fields add up to 1252
        /// bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] Attribute;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Conversion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] inputQuality;
        public uint MaxPoints;
        public float LowerLimit;
        public float UpperLimit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] ByteOrder;
        public float ExtendedLowerLimit;
        public float ExtendedUpperLimit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] Format;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] FixAxisName;
        /// <summary>
        /// By default a bool field marshals as a four-byte Win32 BOOL, with non-zero meaning true.
        /// FixAxisPoint therefore begins at offset 696 rather than 693.
        /// </summary>
        public bool ReadOnly;
        /// <summary>
        /// FixAxisPoint always takes ten ints, 40 bytes, whatever FixAxisPointNum holds.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public int[] FixAxisPoint;
        public int FixAxisPointNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] axisPtsRef;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] deposit;
    }

    /// <summary>
    /// Represents the a2lAxisPoint structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lAxisPoint
    {
        /// <summary>
        /// This layout totals 1688 bytes: 256-byte and 40-byte text fields, four-byte numbers, and
        /// a four-byte bool at the end.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
        public int Address;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] inputQuality;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Deposit;
        public float Maxdiff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Conversion;
        public int MaxAxisPoints;
        /// <summary>
        /// UpperLimit comes before LowerLimit here, the reverse of a2lAxisDesc, so copying between
        /// the two layouts has to go by field name, not by position.
        /// </summary>
        public float UpperLimit;
        public float LowerLimit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] DisplayIdentifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] ByteOrder;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] DepositType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] Format;
        public float ExtendedLowerLimit;
        public float ExtendedUpperLimit;
        public bool bTASKING_FLOAT;
    }

    /// <summary>
    /// Represents the a2lCCPID structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lCCPID
    {
        /// <summary>
        /// Three uints make 12 bytes with no embedded arrays, so this struct needs no fixed-length
        /// buffers.
        /// </summary>
        public uint CRO;
        public uint DTO;
        public uint stationID;
    }

    /// <summary>
    /// Represents the a2lCharacteristic structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lCharacteristic
    {
        /// <summary>
        /// The fields total 1472 bytes, and Address sits at offset 552, after two 256-byte fields
        /// and the 40-byte Type.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] Type;
        public int Address;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Deposit;
        public float Maxdiff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Conversion;
        public float UpperLimit;
        public float LowerLimit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] DisplayIdentifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] ByteOrder;
        /// <summary>
        /// BitMask is signed, so a mask with the top bit set, 0x80000000, reads back as a negative
        /// int.
        /// </summary>
        public int BitMask;
        public float ExtendedLowerLimit;
        public float ExtendedUpperLimit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] Format;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] CalibrationAccess;
        public bool bTASKING_FLOAT;
    }

    /// <summary>
    /// Represents the a2lConversionMethod structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lConversionMethod
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] ConversionType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Format;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Unit;
        /// <summary>
        /// CoEffs holds six floats inline, 24 bytes. The managed array needs six elements, and a
        /// seventh coefficient has nowhere to go.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public float[] CoEffs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Formula;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Formula_Inv;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] CompuTabRef;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] RefUnit;
    }

    /// <summary>
    /// Represents the a2lConversionVTableRangeValue structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lConversionVTableRangeValue
    {
        /// <summary>
        /// Two floats (8 bytes) come ahead of the 256-byte outValue, giving 264 bytes per entry,
        /// against 260 for a2lConversionVTableValue with its single inValue.
        /// </summary>
        public float inValue_S;
        public float inValue_L;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] outValue;
    }

    /// <summary>
    /// Represents the a2lConversionVTableValue structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lConversionVTableValue
    {
        public float inValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] outValue;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lConversionTableInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] ConversionType;
        /// <summary>
        /// NumberValuePairs is a 16-bit signed count, range -32768 to 32767. It sits at offset 552,
        /// right after the 40-byte ConversionType, and DefaultValue starts at offset 554.
        /// </summary>
        public Int16 NumberValuePairs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] DefaultValue;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lConversionTableRangeInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
        /// <summary>
        /// With no ConversionType field, NumberValuePairs sits at offset 512 and DefaultValue at
        /// 514. The two table-info layouts are therefore not interchangeable.
        /// </summary>
        public Int16 NumberValuePairs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] DefaultValue;
    }


    /// <summary>
    /// Represents the a2lSeedKey structure: the seed-and-key DLL names of calibration, DAQ and
    /// programming access.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lSeedKey
    {
        /// <summary>
        /// The struct consists of three 256-byte fields, 768 bytes in all, with no length or count
        /// fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] CALSecurity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] DAQSecurity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] PGMSecurity;
    }

    /// <summary>
    /// Represents the a2lEvent structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lEvent
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] EventName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] ShortName;
        public int EventNumber;
        public int Period;
        public int SampleRate;
    }

    /// <summary>
    /// Represents the a2lGroupInfo structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lGroupInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
        /// <summary>
        /// bRoot marshals as four bytes, so the four counts start at offset 516 and the struct
        /// totals 532 bytes.
        /// </summary>
        public bool bRoot;
        /// <summary>
        /// The struct embeds counts only; the referenced names themselves are not part of this
        /// layout.
        /// </summary>
        public int numRefCharacteristics;
        public int numRefMeasurements;
        public int numSubGroups;
        public int numFunctionLists;
    }

    /// <summary>
    /// Represents the a2lGroupRef structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lGroupRef
    {
        /// <summary>
        /// A lone 256-byte name, 256 bytes in total.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
    }

    /// <summary>
    /// Represents the a2lMeasurement structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lMeasurement
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] DataType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Conversion;
        public int Resolution;
        public float Accuracy;
        public float LowerLimit;
        public float UpperLimit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] DisplayIdentifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] ByteOrder;
        public int BitMask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] Format;
        /// <summary>
        /// ECUAddress sits at offset 1164, after all the text fields. The struct totals 1172 bytes
        /// with the trailing four-byte bool.
        /// </summary>
        public int ECUAddress;
        public bool bTASKING_FLOAT;
    }

    /// <summary>
    /// Represents the a2lModuleInfo structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lModuleInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
    }

    /// <summary>
    /// Represents the a2lProjectInfo structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lProjectInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] LongIdentifier;
        /// <summary>
        /// CalibrationProtocol is a plain int, and nothing here ties its values to any enum.
        /// </summary>
        public int CalibrationProtocol;
    }

    /// <summary>
    /// Represents the a2lRecordLayout structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct a2lRecordLayout
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] valueType;
        /// <summary>
        /// ulPosition is unsigned, so it cannot hold negative values. It sits at offset 512, after
        /// two 256-byte fields.
        /// </summary>
        public uint ulPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] eDataType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] eIndexMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] eAddressType;
    }
}
