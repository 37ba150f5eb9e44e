/*
 * Declares StdCall imports from the native a2lparser.dll, plus managed helpers that turn the
 * fixed-size byte buffers and structs it hands back into .NET values. Most imports come in pairs:
 * one returns an int count and the other takes an int index and fills a struct the caller passes
 * by ref. Text fields come back as raw bytes. The ByteTo* methods first cut these bytes into a
 * string with ByteToString, then match it exactly against keyword spellings to pick an enum
 * member. StructToBytes and BytesToStuct copy structs to and from byte arrays through temporary
 * unmanaged memory.
 */
using System;

using System.Runtime.InteropServices;
using System.Text;
namespace ASAP2Generator
{
    public class A2LParserDllEntry
    {
        /// <summary>
        /// The string argument is marshaled with the default ANSI character set, because no CharSet
        /// is given. A non-ANSI path may therefore reach the native side altered.
        /// </summary>
        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall,EntryPoint= "ReadA2lFile")]
        public static extern int Parse(string name);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetMeasurementCount")]
        public static extern int GetMeasurementCount();

        /// <summary>
        /// The struct passed by ref is copied into native memory and copied back after the call, so
        /// the caller sees what the native side wrote. The bool return uses default marshaling,
        /// which reads it as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetMeasurement")]
        public static extern bool GetMeasurement(int index, ref a2lMeasurement measurement);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetCharacteristicCount")]
        public static extern int GetCharacteristicCount();

        /// <summary>
        /// pAxisDesc is a raw pointer, so the caller allocates and frees the unmanaged memory
        /// behind it and decides its size. numAxisDesc is passed by ref, so the native side can
        /// both read and change the count.
        /// </summary>
        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetCharacteristic")]
        public static extern bool GetCharacteristic(int index, ref a2lCharacteristic characteristic,IntPtr pAxisDesc,ref int numAxisDesc);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetAxisPointsCount")]
        public static extern int GetAxisPointsCount();

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetAxisPoints")]
        public static extern bool GetAxisPoints(int index, ref a2lAxisPoint axisPoint);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetConversionMethodCount")]
        public static extern int ConversionMethodCount();

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetConversionMethod")]
        public static extern bool GetConversionMethod(int index, ref a2lConversionMethod conversionMethod);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetConversionVTableCount")]
        public static extern int GetConversionVTableCount();

        /// <summary>
        /// The table info and its pair count come back by ref, separately from the table contents.
        /// The count can then guide how large a buffer to give GetConversionVTablesContent.
        /// </summary>
        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetConversionVTablesInfo")]
        public static extern bool GetConversionVTablesInfo(int index, ref a2lConversionTableInfo pConversionTableInfo, ref int numberValuePairs);

        /// <summary>
        /// pConversionTableInfo is a caller-owned unmanaged buffer. ConvType is a blittable byte
        /// array, so it is pinned during the call and native writes into it show up in the managed
        /// array.
        /// </summary>
        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetConversionVTablesContent")]
        public static extern bool GetConversionVTablesContent(int index, IntPtr pConversionTableInfo, byte[] ConvType);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetConversionVTableRangeCount")]
        public static extern int GetConversionVTableRangeCount();

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetConversionVTableRangesInfo")]
        public static extern bool GetConversionVTableRangesInfo(int index, ref a2lConversionTableRangeInfo pConversionTableRangeInfo, ref int numberValuePairs);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetConversionVTableRangesContent")]
        public static extern bool GetConversionVTableRangesContent(int index, IntPtr pConversionTableInfo);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetGroupCount")]
        public static extern int GetGroupCount();

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetGroupInfo")]
        public static extern bool GetGroupInfo(int index, ref a2lGroupInfo pGroupInfo);

        /// <summary>
        /// Each of the four IntPtr arguments is a separate caller-owned buffer. Their sizes are not
        /// passed, so the caller must size them before the call.
        /// </summary>
        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetGroupRef")]
        public static extern bool GetGroupRef(int index, IntPtr pRefCharacteristic, IntPtr pRefMeasurement, IntPtr pRefSubGroup, IntPtr pRefFunctionlist);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetRecordLayOutCount")]
        public static extern int GetRecordLayOutCount();

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetRecordLayOut")]
        public static extern bool GetRecordLayOut(int index, ref a2lRecordLayout pRecordLayoutdef);

        /// <summary>
        /// This import returns void, so the caller gets no success flag and keeps whatever the
        /// struct held if nothing is written.
        /// </summary>
        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetProjectInfo")]
        public static extern void GetProjectInfo(ref a2lProjectInfo pProjectInfo);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetModuleInfo")]
        public static extern void GetModuleInfo(ref a2lModuleInfo pModuleInfo);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetCCPID")]
        public static extern bool GetCCPID(ref a2lCCPID pCCPID);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetSeedKey")]
        public static extern bool GetSeedKey(ref a2lSeedKey pSeedKey);

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetEventCount")]
        public static extern int GetEventCount();

        [DllImport(@"a2lparser.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetEvent")]
        public static extern bool GetEvent(int index, ref a2lEvent ev);

        /// <summary>
        /// The comparison is exact and case-sensitive. An unrecognized or empty name returns UBYTE
        /// instead of throwing, so a bad name cannot be told apart from a real UBYTE. For example,
        /// the bytes "SWORD\0\0\0" become "SWORD", which gives DataType.SWORD.
        /// </summary>
        public static DataType ByteToDataType(byte[] a)
        {
            String str = ByteToString(a);
            if (str.Equals("UBYTE"))
            {
                return DataType.UBYTE;
            }
            if (str.Equals("SBYTE"))
            {
                return DataType.SBYTE;
            }
            if (str.Equals("SWORD"))
            {
                return DataType.SWORD;
            }
            if (str.Equals("UWORD"))
            {
                return DataType.UWORD;
            }
            if (str.Equals("SLONG"))
            {
                return DataType.SLONG;
            }
            if (str.Equals("ULONG"))
            {
                return DataType.ULONG;
            }
            if (str.Equals("FLOAT32_IEEE"))
            {
                return DataType.FLOAT32_IEEE;
            }
            if (str.Equals("FLOAT64_IEEE"))
            {
                return DataType.FLOAT64_IEEE;
            }
            return DataType.UBYTE;
        }

        /// <summary>
        /// Any string that matches none of the four names falls back to DIRECT.
        /// </summary>
        public static AddressType ByteToAddressType(byte[] a)
        {
            String str = ByteToString(a);
            if (str.Equals(@"DIRECT"))
            {
                return AddressType.DIRECT;
            }
            if (str.Equals(@"PBYTE"))
            {
                return AddressType.PBYTE;
            }
            if (str.Equals(@"PLONG"))
            {
                return AddressType.PLONG;
            }
            if (str.Equals(@"PWORD"))
            {
                return AddressType.PWORD;
            }
            return AddressType.DIRECT;
        }

        /// <summary>
        /// An unmatched string falls back to COLUMN_DIR, which is also one of the named matches.
        /// </summary>
        public static IndexMode ByteToIndexMode(byte[] a)
        {
            String str = ByteToString(a);
            if (str.Equals(@"ALTERNATE_CURVES"))
            {
                return IndexMode.ALTERNATE_CURVES;
            }
            if (str.Equals(@"ALTERNATE_WITH_X"))
            {
                return IndexMode.ALTERNATE_WITH_X;
            }
            if (str.Equals(@"ALTERNATE_WITH_Y"))
            {
                return IndexMode.ALTERNATE_WITH_Y;
            }
            if (str.Equals(@"COLUMN_DIR"))
            {
                return IndexMode.COLUMN_DIR;
            }
            if (str.Equals(@"ROW_DIR"))
            {
                return IndexMode.ROW_DIR;
            }
            return IndexMode.COLUMN_DIR;
        }

        /// <summary>
        /// INDEX_INCR is returned both for an exact match and for any other string, so only
        /// "INDEX_DECR" changes the result.
        /// </summary>
        public static IndexOrder  ByteToIndexOrder(byte[] a)
        {
            String str = ByteToString(a);
            if (str.Equals(@"INDEX_DECR"))
            {
                return IndexOrder.INDEX_DECR;
            }
            if (str.Equals(@"INDEX_INCR"))
            {
                return IndexOrder.INDEX_INCR;
            }
            return IndexOrder.INDEX_INCR;
        }

        /// <summary>
        /// The whole buffer is decoded as UTF-8, then cut at the first NUL, as a C string would be.
        /// For example, { 0x41, 0x42, 0x00, 0x43 } gives "AB". If there is no NUL, the full decoded
        /// buffer is returned unchanged. A null array makes GetString throw.
        /// </summary>
        public static string ByteToString(byte[] a)
        {
            String str=Encoding.UTF8.GetString(a);
            int index=str.IndexOf('\0');
            if (index != -1)
            {
                str = str.Substring(0, index);
            }
            return str;  

        }

        /// <summary>
        /// An unmatched string falls back to TAB_VERB, the same value as the last named match.
        /// </summary>
        public static ConversionType ByteToConversionType(byte[] a)
        {
            String str = ByteToString(a);
            if (str.Equals(@"FORM"))
            {
                return ConversionType.FORM;
            }
            if (str.Equals(@"RAT_FUNC"))
            {
                return ConversionType.RAT_FUNC;
            }
            if (str.Equals(@"TAB_INTP"))
            {
                return ConversionType.TAB_INTP;
            }
            if (str.Equals(@"TAB_NOINTP"))
            {
                return ConversionType.TAB_NOINTP;
            }
            if (str.Equals(@"TAB_VERB"))
            {
                return ConversionType.TAB_VERB;
            }
            return ConversionType.TAB_VERB;
        }

        /// <summary>
        /// An unmatched string falls back to VALUE.
        /// </summary>
        public static CharacteristicType ByteToCharacteristicType(byte[] a)
        {
            String str = ByteToString(a);
            if (str.Equals(@"VALUE"))
            {
                return CharacteristicType.VALUE;
            }
            if (str.Equals(@"CURVE"))
            {
                return CharacteristicType.CURVE;
            }
            if (str.Equals(@"MAP"))
            {
                return CharacteristicType.MAP;
            }
            return CharacteristicType.VALUE;
        }

        /// <summary>
        /// An unmatched string falls back to FIX_AXIS, not to the first name tested.
        /// </summary>
        public static AxisType ByteToAxisType(byte[] a)
        {
            String str = ByteToString(a);
            if (str.Equals(@"COM_AXIS"))
            {
                return AxisType.COM_AXIS;
            }
            if (str.Equals(@"FIX_AXIS"))
            {
                return AxisType.FIX_AXIS;
            }
            if (str.Equals(@"STD_AXIS"))
            {
                return AxisType.STD_AXIS;
            }
            return AxisType.FIX_AXIS;
        }

	    /// <summary>
	    /// Marshal.SizeOf gives the size of the unmanaged layout defined by the struct's marshaling
	    /// attributes, not its managed size. The array therefore holds exactly the bytes a native
	    /// caller would see. Passing false to StructureToPtr is right here because the freshly
	    /// allocated block holds no earlier structure to release.
	    /// </summary>
	    public static byte[] StructToBytes( Object structObj)
	    {
		    int size =Marshal.SizeOf(structObj);
		    byte[] bytes =new byte[size];
		
		    IntPtr structPtr=Marshal.AllocHGlobal(size);
		    //将结构体拷到分配好的内存空间
		    Marshal.StructureToPtr(structObj , structPtr , false);
		    //从内存空间拷到byte数组
		    Marshal.Copy(structPtr , bytes , 0 , size);
		    //释放内存空间
		    Marshal.FreeHGlobal( structPtr);
		    //返回byte数组
		    return bytes;
	    }

        /// <summary>
        /// A buffer shorter than the unmanaged size of type returns null instead of throwing. A
        /// longer buffer is accepted, and only its first size bytes are read. For example, if size
        /// is 8 and bytes.Length is 10, the last 2 bytes are ignored. The result is boxed, so the
        /// caller must cast it to type.
        /// </summary>
        public static Object  BytesToStuct( byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);
            if (size > bytes.Length)
            {
                return null;
            }
            //分配结构体内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //byte数组拷到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体
            object obj = Marshal.PtrToStructure(structPtr, type);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回结构体
            return obj;
        }
    }
}
