/*
 * Reads an OMF166 object file into a list of checksummed records, then turns those records into
 * modules that hold variables and a type table. Parse first calls LoadFile, which fills
 * recordList. It then calls GetAllTypesFromRecords, which numbers the 0xF0 type records from 0x80
 * upward and adds fixed primitive entries; each module gets the resulting dictionary. Parse then
 * walks recordList in order: each 0x80 record opens a module, and the symbol records after it add
 * variables whose addresses come from a frame number plus an offset. The little-endian, index and
 * name readers at the end decode fields inside record data for both passes.
 */
using System;
using System.Collections.Generic;
using GarraLix.IO;
using ASAP2Generator.Ieee695;
using System.IO;
using Type = ASAP2Generator.Ieee695.Type;

namespace ASAP2Generator.OMF166
{
    /// <summary>
    /// One raw record as stored in the file: a type byte, a 16-bit length, Length-1 data bytes and
    /// a check byte, so Length counts the data plus the check byte.
    /// </summary>
    public class OMF166_RECORD
    {
        private byte type;
        private UInt16
            length;
        /// <summary>
        /// Holds Length-1 bytes and stays null when Length is 0 or 1.
        /// </summary>
        private byte[] data;
        /// <summary>
        /// Chosen so that the byte sum of type, both length bytes, all data and this byte is zero
        /// modulo 256.
        /// </summary>
        private byte check;

        public byte Type
        {
            get { return type; }
            set { type = value; }
        }
        public UInt16 Length
        {
            get { return length; }
            set { length = value; }
        }
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
        public byte Check
        {
            get { return check; }
            set { check = value; }
        }
    }

    public partial class OMF166Parser
    {
        /// <summary>
        /// Filled by LoadFile and read by both parsing passes; it is cleared at the start of each
        /// load.
        /// </summary>
        List<OMF166_RECORD> recordList = new List<OMF166_RECORD>();
        /// <summary>
        /// Percent of recordList handled so far by Parse.
        /// </summary>
        int omfParseProgress;
        /// <summary>
        /// Modules keyed by name; each Parse call replaces this with a new dictionary.
        /// </summary>
        private Dictionary<string, Module> modules;

        public int Progress
        {
            get { return omfParseProgress; }
            set { omfParseProgress = value; }
        }

        public List<OMF166_RECORD> RecordList
        {
            get { return recordList; }
        }
        /// <summary>
        /// Reads the whole file as consecutive records into recordList and checks each record's
        /// sum. Returns false when the path is empty or missing, when a sum is not zero, or when a
        /// read throws. On false, recordList keeps the records accepted before the failure.
        /// </summary>
        private bool LoadFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            FileStream fileStream = null;
            BinaryReader reader = null;

            try
            {
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                reader = new BinaryReader(fileStream);
                // bytesRead advances by the full size of each record, so the loop ends when the
                // records exactly fill the file.
                uint fileLength = (uint)fileStream.Length, bytesRead = 0;
                byte sum = 0;
                recordList.Clear();
                while (fileLength > bytesRead)
                {
                    OMF166_RECORD r = new OMF166_RECORD();
                    // The sum restarts for every record, and byte arithmetic wraps modulo 256.
                    sum = 0;
                    // read record type
                    r.Type = reader.ReadByte();
                    sum += r.Type;
                    // read record length
                    r.Length = reader.ReadUInt16();
                    // ReadUInt16 is little-endian, so these are the low and high length bytes as
                    // stored, and both count toward the sum.
                    sum += (byte)(r.Length & 0xff);
                    sum += (byte)((r.Length>>8) & 0xff);
                    // check record length
                    if (r.Length > 1)
                    {
                        // The check byte is read separately, so the data holds one byte fewer than
                        // Length.
                        r.Data = new byte[r.Length-1];
                        r.Data = reader.ReadBytes(r.Length-1);
                    }
                    // When Length is 0 or 1 this loop does not run, so the null Data is never
                    // indexed.
                    for (int i = 0; i < r.Length - 1; i++)
                    {
                        sum += r.Data[i];
                    }
                    // read record check
                    r.Check = reader.ReadByte();
                    // Example: type 0x80, length 0x0002 and data 0x41 sum to 0xC3, so a check byte
                    // of 0x3D brings the total to 0x100, which wraps to zero.
                    sum += r.Check;
                    // check the correction
                    if (sum != 0)
                    {
                        // A nonzero sum stops the load at this record.
                        reader.Close();
                        fileStream.Close();
                        return false;
                    }

                    // The 3 covers the type byte and the two length bytes, because Length already
                    // includes the check byte.
                    bytesRead += (uint)(3 + r.Length);
                    recordList.Add(r);
                }
            }
            catch (Exception err)
            {
                // A record cut short by end of file makes a read or an index throw and ends up
                // here, as do errors opening the file.
                System.Windows.Forms.MessageBox.Show(err.Message, "Load Error:",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);

                if (reader != null)
                    reader.Close();
                if (fileStream != null)
                    fileStream.Close();
                return false;
            }

            reader.Close();
            fileStream.Close();
            return true;
        }
        
        /// <summary>
        /// Builds the type table. The first pass gives each 0xF0 record an index counting from
        /// 0x80, so the first is 0x80 and the third is 0x82. The second pass walks the same
        /// records, counts again in step, and decodes each record by its first data byte. Array
        /// dimensions after the first get indices from 0x8000 upward. Kinds 0x20, 0x21 and 0x23 add
        /// no entry.
        /// </summary>
        private Dictionary<int, Type> GetAllTypesFromRecords()
        {
            Dictionary<int, Type> typeList = new Dictionary<int, Type>();
            Dictionary<int, OMF166_RECORD> typeDefList = new Dictionary<int, OMF166_RECORD>();
            int i = 0x7F;
            UInt16 bt = 0;
            // Next key for the inner levels of multi-dimensional arrays; it starts well above the
            // record indices.
            uint anonymousTypeIndex = 0x8000;
            foreach (OMF166_RECORD r in recordList)
            {
                if (r.Type == 0xF0)
                {
                    i++;
                    typeDefList.Add(i, r);
                }
            }
            // Reset so that the second pass yields the same index for each record as the first
            // pass.
            i = 0x7F;
            foreach (OMF166_RECORD r in typeDefList.Values)
            {
                i++;
                if (r.Data[0] == 0x20 || r.Data[0] == 0x21)
                {
                    // bit field
                }
                else if (r.Data[0] == 0x22)
                {
                    // Array
                    byte dm = r.Data[1];
                    // Data[1] is the dimension count and the component type index sits at offset
                    // 3. The length of dimension d is read at offset 5 + 4*d.
                    bt = UnsignedInt16(r.Data, 3);
                    int d = 0;
                    for (d = 0; d < dm; d++)
                    {
                        int ls = UnsignedInt16(r.Data, (uint)(5 + (4 * d)));
                        // A zero length ends the dimension loop early.
                        if (ls <= 0)
                        {
                            break;
                        }

                        CArray arrayT = new CArray();

                        // Single dimension: one entry at the record's own index points straight at
                        // the component type, with HighBound one less than the length.
                        if (dm == 1)
                        {
                            arrayT.ComponentTypeIndex = bt;
                            arrayT.HighBound = ls - 1;
                            typeList.Add(i, arrayT);
                        }
                        else if (d < (dm - 1))
                        {
                            // Outer dimensions chain through anonymous keys. For 3 dimensions with
                            // lengths 2, 3 and 4, d 0 is stored at i and points to 0x8000, d 1 is
                            // stored at 0x8000 and points to 0x8001, and d 2 is stored at 0x8001
                            // and points to the component type.
                            arrayT.HighBound = ls - 1;
                            if (d == 0)
                            {
                                typeList.Add(i, arrayT);
                                arrayT.ComponentTypeIndex = (int)anonymousTypeIndex;
                            }
                            else
                            {
                                typeList.Add((int)anonymousTypeIndex, arrayT);
                                anonymousTypeIndex++;
                                arrayT.ComponentTypeIndex = (int)anonymousTypeIndex;
                            }
                        }
                        else
                        {
                            // Innermost dimension: it is stored under the current anonymous key
                            // and points at the real component type. The counter then moves on, so
                            // the next array starts a fresh chain.
                            arrayT.HighBound = ls - 1;
                            arrayT.ComponentTypeIndex = bt;
                            typeList.Add((int)anonymousTypeIndex, arrayT);
                            anonymousTypeIndex++;
                        }
                    }

                }
                else if (r.Data[0] == 0x23)
                {
                    // Dtype is not implemented
                }
                else if (r.Data[0] == 0x24)
                {
                    // Structure
                    bt = UnsignedInt16(r.Data, 6);
                    // The 16-bit value at offset 6 names another 0xF0 record by its index. That
                    // record carries the member list, and without it no structure entry is made.
                    if (typeDefList.ContainsKey(bt))
                    {
                        Aggregate structWidthMembers = new Aggregate();
                        OMF166_RECORD em = typeDefList[bt];
                        // The member count is at offset 1, and the members start at offset 3.
                        UInt16 num = UnsignedInt16(em.Data, 1);
                        uint bytes_read = 3;
                        for (int d = 0; d < num; d++)
                        {
                            // Each member is a 2-byte type index, a 4-byte offset, two skipped
                            // bytes and a length-prefixed name.
                            bt = UnsignedInt16(em.Data, bytes_read);
                            bytes_read += 2;
                            uint o = UnsignedInt32(em.Data, bytes_read);
                            bytes_read += 4;
                            bytes_read++;
                            bytes_read++;
                            uint bytes_for_name_length = 0;
                            String name = GetName(em.Data, bytes_read, out bytes_for_name_length);
                            // Advances past both the length byte and the name text.
                            bytes_read += bytes_for_name_length;
                            AggregateMember mWidthM = new AggregateMember();
                            mWidthM.TypeIndex = bt;
                            mWidthM.Offset = (int)o;
                            mWidthM.Name = name;
                            structWidthMembers.Members.Add(mWidthM);
                        }
                        typeList.Add(i, structWidthMembers);
                    }
                }
                else if (r.Data[0] == 0x25)
                {
                    // Bit field
                    BitField bitField = new BitField();
                    // The base type index is at offset 1, the bit offset in byte 3 and the bit
                    // size in byte 4.
                    bt = UnsignedInt16(r.Data, 1);
                    bitField.BaseTypeIndex = bt;
                    if (r.Data[3] >= 0)
                    {
                        bitField.BitOffSet = r.Data[3];
                        bitField.Size = r.Data[4];
                        typeList.Add(i, bitField);
                    }
                }
            }

            //hack here to eliminate the primitive types in OMF not appearing in the
            //ABS or MAP file, but dropped as elements in others
            typeList.Add(64, new SimpleType("UBYTE", 8,
                Ieee695.Format.Integer, false));
            // Keys 64 and 66 to 74 lie below 0x80, so they cannot clash with the record-derived
            // indices.
            typeList.Add(66, new SimpleType("CHAR", 8,
                Ieee695.Format.Integer, true));
            typeList.Add(67, new SimpleType("UCHAR", 8,
                Ieee695.Format.Integer, false));
            typeList.Add(68, new SimpleType("SHORT", 16,
                Ieee695.Format.Integer, true));
            typeList.Add(69, new SimpleType("USHORT", 16,
                Ieee695.Format.Integer, false));
            typeList.Add(70, new SimpleType("LONG", 32,
                Ieee695.Format.Integer, true));
            typeList.Add(71, new SimpleType("ULONG", 32,
                Ieee695.Format.Integer, false));
            typeList.Add(72, new SimpleType("IEEE32", 32,
                Ieee695.Format.FloatingPoint, false));
            typeList.Add(73, new SimpleType("IEEE64", 64,
                Ieee695.Format.FloatingPoint, false));
            typeList.Add(74, new SimpleType("VOID", 8,
                Ieee695.Format.Integer, true));

            return typeList;
        }
        /// <summary>
        /// Loads the file, builds the types, then walks every record once to build modules. Returns
        /// the modules keyed by name, or null when loading fails or no 0x80 record yields a new
        /// non-empty name.
        /// </summary>
        public Dictionary<string, Module> Parse(string filePath)
        {
            if (!LoadFile(filePath))
            {
                // LoadFile may already have shown its own error box, so a read exception leads to
                // two messages.
                System.Windows.Forms.MessageBox.Show("Failed to Load OMF 166 map file ", "Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }

            modules = new Dictionary<string, Module>();
            // Counts the records handled, for the progress value.
            int index = 0;

            Dictionary<int, Type> globalTypes = GetAllTypesFromRecords();
            string curModuleName = null;
            Module curModule = null;
            // Key for the next variable of the current module; it restarts at 0 for each module.
            int varIndex = 0;
            foreach (OMF166_RECORD r in recordList)
            {
                // Runs while no module is open or the last 0x80 record gave no usable name. Every
                // record except 0x80 is ignored until one such record opens a module.
                if(curModuleName == null)
                {
                    if(r.Type == 0x80)
                    {
                        UInt32 omf_name_length = 0;
                        curModuleName = GetName(r.Data, 0, out omf_name_length);

                        if (!string.IsNullOrEmpty(curModuleName))
                        {
                            // A repeated name is dropped. Clearing curModuleName makes the symbol
                            // records that follow be ignored until the next 0x80 record, and
                            // continue skips the progress update.
                            if (modules.ContainsKey(curModuleName))
                            {
                                curModuleName = null;
                                continue;
                            }
                            varIndex = 0;
                            curModule = new Module(curModuleName);
                            curModule.Types = globalTypes;
                            modules.Add(curModuleName, curModule);
                        }
                    }
                }
                // New Module
                else if (r.Type == 0x80)
                {
                    //
                    // Start of Module... 
                    //
                    UInt32 omf_name_length = 0;
                    // A nameless module record clears curModuleName, so the symbol records that
                    // follow are skipped as in the branch above.
                    curModuleName = GetName(r.Data, 0, out omf_name_length);

                    if (!string.IsNullOrEmpty(curModuleName))
                    {
                        if (modules.ContainsKey(curModuleName))
                        {
                            curModuleName = null;
                            continue;
                        }
                        curModule = new Module(curModuleName);
                        curModule.Types = globalTypes;
                        varIndex = 0;
                        modules.Add(curModuleName, curModule);
                    }
                }
                // Module Symbols
                else if (r.Type == 0xB5 ||
                    r.Type == 0xE6 ||
                    r.Type == 0xB3 ||
                    r.Type == 0xB6
                    )
                {
                    // extra_bytes_read is the running position inside r.Data, and bytes_read
                    // receives the width of each variable-length field.
                    UInt32 bytes_read = 0, extra_bytes_read = 0;
                    UInt16 grp_ind = 0, segment_index = 0;
                    UInt16 fmNumber = 0;
                    UInt16 typeIndex = 0;
                    UInt32 baseAddress = 0;

                    if (r.Type == 0xB6)
                    {
                        // For 0xB6 a flag byte comes first, and if any of its low three bits is
                        // set the whole record is skipped.
                        byte grpFlag = r.Data[0];
                        ++extra_bytes_read;
                        if ((grpFlag & 0x07) != 0)
                            continue;
                    }
                    grp_ind = GetIndex(r.Data, extra_bytes_read, out bytes_read);
                    extra_bytes_read += bytes_read;
                    segment_index = GetIndex(r.Data, extra_bytes_read, out bytes_read);
                    extra_bytes_read += bytes_read;

                    // Only records with group and segment index both zero are used; the frame
                    // number that follows gives the base address.
                    if (grp_ind != 0x00 || segment_index != 0x00)
                    {
                        continue;
                    }
                    fmNumber = UnsignedInt16(r.Data, extra_bytes_read);
                    extra_bytes_read += 2;
                    baseAddress = CalcBaseAddress(fmNumber);
                    string omf_name = null;
                    UInt16 offSet = 0;
                    UInt16 symbolTypeIndex = 0;
                    Byte cgInfo;
                    // Data holds Length-1 bytes, so the loop continues while extra_bytes_read
                    // still points inside r.Data. Each entry is a name, a 16-bit offset, an info
                    // byte and a type index.
                    while (r.Length > (extra_bytes_read + 1))
                    {
                        omf_name = GetName(r.Data, extra_bytes_read, out bytes_read);
                        extra_bytes_read += bytes_read;
                        offSet = UnsignedInt16(r.Data, extra_bytes_read);
                        extra_bytes_read += 2;
                        // Info byte: bits 4 to 6 equal to 1 mark a variable, and bit 7 makes the
                        // offset subtract from the base instead of adding to it. For base 0x20000
                        // and offset 0x10 that gives 0x1FFF0 or 0x20010. Other entries are read
                        // only to move past them.
                        cgInfo = r.Data[extra_bytes_read];
                        extra_bytes_read += 1;
                        symbolTypeIndex = GetIndex(r.Data, extra_bytes_read, out bytes_read);
                        extra_bytes_read += bytes_read;
                        // Variable
                        if(((cgInfo>>4) & 0x07) ==0x01)
                        {
                            Variable var = new Variable(omf_name, symbolTypeIndex);
                            if ((cgInfo & 0x80) > 0)
                                var.Address = (int)baseAddress - offSet;
                            else
                                var.Address = (int)baseAddress + offSet;
                            var.Module = curModule;
                            // Keys run 0, 1, 2 within each module.
                            curModule.Variables.Add(varIndex++, var);
                        }
                    }
                }
                // Integer percent: with 10 records the last value is 9*100/10 = 90, so the value
                // never reaches 100 here.
                omfParseProgress = index++ * 100 / recordList.Count;
            }
            if (modules.Count > 0)
                return modules;
            return null;
        }


        /// <summary>
        /// Little-endian: bytes 0x34 and 0x12 give 0x1234, because each byte is shifted by 8 times
        /// its position and then added.
        /// </summary>
        private UInt16 UnsignedInt16(byte[] info_ptr, uint start_index)
        {
            UInt16 v = 0;
            UInt16 size = 2;
            int d = 0;
            while(size-- > 0)
            {
                v += (UInt16)(info_ptr[start_index++] << (8 * d));
                d++;
            }
            return v;
        }

        /// <summary>
        /// Little-endian: bytes 0x78, 0x56, 0x34, 0x12 give 0x12345678.
        /// </summary>
        private UInt32 UnsignedInt32(byte[] info_ptr, uint start_index)
        {
            return (UInt32)(UnsignedInt16(info_ptr, start_index) | (UnsignedInt16(info_ptr, start_index + 2) << 16));
        }

        /// <summary>
        /// Reads a length-prefixed name. The first byte is the text length and bytes_read is that
        /// length plus one, so a length of 3 consumes 4 bytes. A zero length returns null but still
        /// reports one byte read. The text is decoded with Encoding.Default.
        /// </summary>
        private string GetName(byte[] info_ptr, uint start_index, out uint bytes_read)
        {
            bytes_read = (uint)info_ptr[start_index] + 1;
            if (bytes_read <= 1)
                return null;
            return System.Text.Encoding.Default.GetString(info_ptr, (int)start_index + 1, (int)(bytes_read-1));
        }
        /// <summary>
        /// Reads a one- or two-byte index. When the high bit of the first byte is set, its low
        /// seven bits form the high byte and the next byte is the low byte, so 0x81 0x23 gives
        /// 0x0123 in two bytes. Otherwise the byte itself, 0 to 0x7F, is the index in one byte.
        /// </summary>
        private UInt16 GetIndex(byte[] info_ptr, uint start_index,out uint bytes_read)
        {
            UInt16 v = 0;
            if ((info_ptr[start_index] & 0x80) > 0)
            {
                v = (UInt16)((info_ptr[start_index] & 0x7F) << 8);
                v += info_ptr[(start_index = start_index + 1)];
                bytes_read = 2;
            }
            else
            {
                v = info_ptr[start_index];
                bytes_read = 1;
            }
            return v;
        }

        /// <summary>
        /// With bit 15 set, the low 10 bits count 16 KiB pages, so 0x8003 gives 0xC000. Otherwise
        /// the low 8 bits count 64 KiB segments, so 0x0002 gives 0x20000.
        /// </summary>
        private UInt32 CalcBaseAddress(UInt16 frameNumber)
        {
            UInt32 baseAddress = 0;
            if ((frameNumber & 0x8000) != 0) //16K Bank
                baseAddress = ((uint)frameNumber & 0x3FF) << 14;
            else
                baseAddress = ((uint)frameNumber & 0xff) << 16;
            return baseAddress;
        }

    }
}
