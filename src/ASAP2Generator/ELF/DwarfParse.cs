/*
 * Reads an ELF or COFF object file, copies its DWARF .debug_info, .debug_abbrev and debug string
 * sections into the shared elfFile buffers, and converts them into IEEE-695 style modules that
 * hold variables and types. One of the two load methods must succeed first, because it sets
 * loadElfFlag and every later parsing step returns false without it. Parse then runs InitAbbrev,
 * which decodes the abbreviation table into debug_Abbrevs, and InitCU, which walks each
 * compilation unit and links its DIEs into a tree. GetAllTypesFromDwarf sends every type DIE
 * through a Handle method into one index-to-type dictionary, and each unit's variables go into a
 * Module found by module name. The static ByteOrder.LsbOrder flag is set during loading and
 * decides which header fields get byte-swapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;
using ASAP2Generator;
using ASAP2Generator.Ieee695;
using ASAP2Generator.COFF;

namespace ASAP2Generator.ELF
{


	/// <summary>
	/// One instance carries the loaded section buffers and all parse results between calls, so a
	/// load method and Parse must run on the same object, in that order.
	/// </summary>
	public class DwarfParse
	{
		/// <summary>
		/// Holds AbrrevInfo entries in the order they appear in .debug_abbrev, across all units;
		/// InitCU depends on that order to find a unit's run of entries by its starting offset.
		/// </summary>
		private ArrayList debug_Abbrevs = new ArrayList();
		/// <summary>
		/// Keyed by a running count from 0 in the order units are met in .debug_info, not by
		/// section offset.
		/// </summary>
		private Dictionary<uint, CompileUnit> debug_CompileUnits = new Dictionary<uint, CompileUnit>();

		/// <summary>
		/// These four are recreated at the start of every Parse call.
		/// </summary>
		private Dictionary<string, Module> modules;
		private Dictionary<string, Ieee695.Type> enumTypes;
		private List<string> enumNames;
		private List<EnumAssociation> enumAssociations;

		/// <summary>
		/// Parse sets it to i*100/count before incrementing i; with 4 named units it takes the
		/// values 0, 25, 50 and 75.
		/// </summary>
		private int elfParseProgress;
		private string filePath;
		private StreamReader elf_StreamReader;
		private CElfFile elfFile;
		/// <summary>
		/// Becomes true only after a load finds non-empty info and abbreviation sections;
		/// InitAbbrev and InitCU refuse to run otherwise.
		/// </summary>
		private bool loadElfFlag = false;

		public int ElfParseProgress
		{
			get { return elfParseProgress; }
			set { elfParseProgress = value; }
		}

		public string FilePath
		{
			get { return filePath; }
			set { filePath = value; }
		}

		public StreamReader Elf_StreamReader
		{
			get { return elf_StreamReader; }
			set { elf_StreamReader = value; }
		}

		public ArrayList Debug_Abbrevs
		{
			get { return debug_Abbrevs; }
			set { debug_Abbrevs = value; }
		}

		public Dictionary<uint, CompileUnit> Debug_CompileUnits
		{
			get { return debug_CompileUnits; }
			set { debug_CompileUnits = value; }
		}


		public bool LoadElfFlag
		{
			get { return loadElfFlag; }
			set { loadElfFlag = value; }
		}

		public bool LoadElfFile(string filePath)
		{
			//文件路径不可以为空
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
			{
				return false;
			}

			// Cleared before any reading, so an early return leaves the object marked as not
			// loaded.
			loadElfFlag = false;
			this.filePath = filePath;

			//打开文件 
			FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			// BinaryReader always decodes little-endian, which is why big-endian files have their
			// multi-byte fields swapped after each Load.
			BinaryReader br = new BinaryReader(fs);

			elfFile = new CElfFile();

			#region elf头
			//读取elf头
			elfFile.Elf_Header.Load(br);
			//是否为elf文件
			if ((elfFile.Elf_Header.e_ident[(int)ELF_IDENT.EI_MAG0] != ELF_IDENT.ELFMAG0)
				|| (elfFile.Elf_Header.e_ident[(int)ELF_IDENT.EI_MAG1] != ELF_IDENT.ELFMAG1)
				|| (elfFile.Elf_Header.e_ident[(int)ELF_IDENT.EI_MAG2] != ELF_IDENT.ELFMAG2)
				|| (elfFile.Elf_Header.e_ident[(int)ELF_IDENT.EI_MAG3] != ELF_IDENT.ELFMAG3)
				|| (elfFile.Elf_Header.e_ident[(int)ELF_IDENT.EI_VERSION] != ELF_IDENT.EV_CURRENT))
			{
				// Every failure path closes both the reader and the stream before returning.
				loadElfFlag = false;
				br.Close();
				fs.Close();
				return false;
			}

			//确认是小端还是大端
			if (elfFile.Elf_Header.e_ident[(int)ELF_IDENT.EI_DATA] == ELF_IDENT.ELFDATALSB)
			{
				// The flag is static, so its value carries over to every later caller of ByteOrder
				// until the next load changes it.
				ByteOrder.LsbOrder = true;
			}
			else
			{
				ByteOrder.LsbOrder = false;
			}
			//转换为小端字节顺序
			if (!ByteOrder.LsbOrder)
			{
				// Only multi-byte fields are swapped; e_ident is a byte array and reads the same
				// in either order.
				ByteOrder.SWAP2(ref elfFile.Elf_Header.e_type);
				ByteOrder.SWAP4(ref elfFile.Elf_Header.e_phoff);
				ByteOrder.SWAP4(ref elfFile.Elf_Header.e_shoff);
				ByteOrder.SWAP4(ref elfFile.Elf_Header.e_flags);
				ByteOrder.SWAP2(ref elfFile.Elf_Header.e_ehsize);
				ByteOrder.SWAP2(ref elfFile.Elf_Header.e_phentsize);
				ByteOrder.SWAP2(ref elfFile.Elf_Header.e_phnum);
				ByteOrder.SWAP2(ref elfFile.Elf_Header.e_shentsize);
				ByteOrder.SWAP2(ref elfFile.Elf_Header.e_shnum);
				ByteOrder.SWAP2(ref elfFile.Elf_Header.e_shstrndx);
			}
			#endregion

			#region 节表的定义
			//读取节表的定义
			fs.Seek((long)elfFile.Elf_Header.e_shoff, SeekOrigin.Begin);
			// The e_shnum headers sit back to back from e_shoff; keying them by position lets
			// e_shstrndx index them directly.
			for (int i = 0; i < elfFile.Elf_Header.e_shnum; i++)
			{
				Elf32_Shdr shdr = new Elf32_Shdr();
				shdr.Load(br);
				//转换字节顺序
				if (!ByteOrder.LsbOrder)
				{
					ByteOrder.SWAP4(ref shdr.sh_name);
					ByteOrder.SWAP4(ref shdr.sh_type);
					ByteOrder.SWAP4(ref shdr.sh_flags);
					ByteOrder.SWAP4(ref shdr.sh_addr);
					ByteOrder.SWAP4(ref shdr.sh_offset);
					ByteOrder.SWAP4(ref shdr.sh_size);
					ByteOrder.SWAP4(ref shdr.sh_link);
					ByteOrder.SWAP4(ref shdr.sh_info);
					ByteOrder.SWAP4(ref shdr.sh_addralign);
					ByteOrder.SWAP4(ref shdr.sh_entsize);
				}
				elfFile.Section_Headers.Add(i, shdr);
			}
			#endregion

			#region 节名
			// e_shstrndx names the section that holds section names; 0 means there is none, and an
			// index past e_shnum or data past the file's end also rejects the file.
			int nameIdx = elfFile.Elf_Header.e_shstrndx;
			if (nameIdx == 0 || nameIdx >= elfFile.Elf_Header.e_shnum
				|| !IsInFile(fs, (ulong)elfFile.Section_Headers[nameIdx].sh_offset, (ulong)elfFile.Section_Headers[nameIdx].sh_size))
			{
				loadElfFlag = false;
				br.Close();
				fs.Close();
				return false;
			}


			// The whole name table is read once, and each section's sh_name is an offset into it.
			elfFile.Str_size = elfFile.Section_Headers[nameIdx].sh_size;
			fs.Seek((long)elfFile.Section_Headers[nameIdx].sh_offset, SeekOrigin.Begin);
			elfFile.Str_buffer = br.ReadBytes((int)elfFile.Str_size);
			string nameStr = null;
			for (int i = 0; i < elfFile.Elf_Header.e_shnum; i++)
			{
				// The name table itself is skipped because it cannot be one of the wanted DWARF
				// sections.
				if (i == nameIdx)
				{   continue; }

				Elf32_Shdr shdr = elfFile.Section_Headers[i];
				// Empty sections, name offsets outside the table and data lying past the end of
				// the file are skipped rather than treated as errors.
				if ((shdr.sh_size == 0) || (shdr.sh_name >= elfFile.Str_size)
					|| !IsInFile(fs, (ulong)shdr.sh_offset, (ulong)shdr.sh_size))
				{  continue; }

				// The copy runs from sh_name to the end of the table into an array one byte longer
				// than the table, so a terminator is always present; with a 100-byte table and
				// sh_name 10, 90 bytes are copied into a 101-byte array and ByteToString stops at
				// the first zero.
				byte[] byteArr = new byte[elfFile.Str_size + 1];
				Array.Copy(elfFile.Str_buffer, shdr.sh_name, byteArr, 0, elfFile.Str_size - shdr.sh_name);
				nameStr = ByteToString(byteArr);

				// Only these three sections are kept; if a name occurs twice, the later section
				// replaces the earlier buffer.
				if (nameStr.Equals(DwarfSectionName.INFO_SECTION))
				{
					elfFile.Info_size = shdr.sh_size;
					fs.Seek((long)shdr.sh_offset, SeekOrigin.Begin);
					elfFile.Info_buffer = br.ReadBytes((int)elfFile.Info_size);
				}
				else if (nameStr.Equals(DwarfSectionName.ABBREV_SECTION))
				{
					elfFile.Abbrev_size = shdr.sh_size;
					fs.Seek((long)shdr.sh_offset, SeekOrigin.Begin);
					elfFile.Abbrev_buffer = br.ReadBytes((int)elfFile.Abbrev_size);
				}
				else if (nameStr.Equals(DwarfSectionName.DBGSTR_SECTION))
				{
					// The debug string section is optional; when absent Dbgstr_size stays 0 and
					// the DIE loader receives that size.
					elfFile.Dbgstr_size = shdr.sh_size;
					fs.Seek((long)shdr.sh_offset, SeekOrigin.Begin);
					elfFile.Dbgstr_buffer = br.ReadBytes((int)elfFile.Dbgstr_size);
				}

			}
			#endregion

			// Success needs the info and abbreviation sections only, not the debug string section.
			if (0 < elfFile.Info_size && 0 < elfFile.Abbrev_size)
			{
				br.Close();
				fs.Close();
				loadElfFlag = true;
				return true;
			}

			loadElfFlag = false;
			br.Close();
			fs.Close();
			return false;
		}

		/// <summary>
		/// 加载刺激码
		/// </summary>
		/// <param name="filePath">刺激码路径</param>
		/// <returns>true成功；false失败</returns>
		public bool LoadCOFFFile(string filePath)
		{
			//文件路径不可以为空
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
			{
				// Same contract as LoadElfFile, but for a COFF container whose sections are
				// converted into a CElfFile at the end.
				return false;
			}

			loadElfFlag = false;
			this.filePath = filePath;

			//打开文件 
			FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(fs);

			COFFDefine cofffile = new COFFDefine();
			#region 读取COFF文件头
			cofffile.Coff_Header.Load(br);
			// Only an absent optional header (0) or one of 28 bytes is accepted; any other size
			// rejects the file.
			if ((0 != cofffile.Coff_Header.f_opthdr) && (28 != cofffile.Coff_Header.f_opthdr))
			{
				loadElfFlag = false;
				br.Close();
				fs.Close();
				return false;
			}
			//确认是小端还是大端
			if (((0x0100 & cofffile.Coff_Header.f_flags) != 0))
			{
				// Bit 0x0100 in f_flags marks a little-endian file.
				ByteOrder.LsbOrder = true;
			}
			else
			{
				ByteOrder.LsbOrder = false;
			}
			//转换为小端字节顺序
			if (!ByteOrder.LsbOrder)
			{
				// As in the ELF path, the BinaryReader read these little-endian, so big-endian
				// values are swapped back.
				ByteOrder.SWAP2(ref cofffile.Coff_Header.f_version);
				ByteOrder.SWAP2(ref cofffile.Coff_Header.f_numsections);
				ByteOrder.SWAP4(ref cofffile.Coff_Header.f_timdat);
				ByteOrder.SWAP4(ref cofffile.Coff_Header.f_symptr);
				ByteOrder.SWAP4(ref cofffile.Coff_Header.f_numyms);
				ByteOrder.SWAP2(ref cofffile.Coff_Header.f_opthdr);
				ByteOrder.SWAP2(ref cofffile.Coff_Header.f_targetid);
			}
			#endregion

			#region 接下来读取节头信息
			// Section headers begin right after the fixed file header and the optional header, so
			// both sizes are skipped.
			fs.Seek((long)(cofffile.Coff_Header.ClassSize() + cofffile.Coff_Header.f_opthdr), SeekOrigin.Begin);
			for (int i = 0; i < cofffile.Coff_Header.f_numsections; i++)
			{
				COFF_sectionhdr shdr = new COFF_sectionhdr();
				shdr.Load(br);
				//转换字节顺序
				if (!ByteOrder.LsbOrder)
				{
					ByteOrder.SWAP4(ref shdr.s_paddr);
					ByteOrder.SWAP4(ref shdr.s_vaddr);
					ByteOrder.SWAP4(ref shdr.s_size);
					ByteOrder.SWAP4(ref shdr.s_sectionptr);
					ByteOrder.SWAP4(ref shdr.s_relptr);
					ByteOrder.SWAP4(ref shdr.s_reservedptr);
					ByteOrder.SWAP4(ref shdr.s_numrel);
					ByteOrder.SWAP4(ref shdr.s_reservedrel);
					ByteOrder.SWAP4(ref shdr.s_flag);
					ByteOrder.SWAP2(ref shdr.s_reservedflag);
					ByteOrder.SWAP2(ref shdr.s_numpage);
				}
				cofffile.Section_Headers.Add(i, shdr);
			}
			#endregion

			#region 找到节段裁信息
			uint symbolStartOffset = cofffile.Coff_Header.f_symptr;
			// The string table sits directly after the symbol table, so its position is f_symptr
			// plus the symbol count times the symbol size.
			ulong symbolsize = (ulong)cofffile.Coff_Header.f_numyms * 18;//每个符号是18个字节
			uint strSize;

			// At least the 4-byte length field of the string table must lie inside the file.
			if (!IsInFile(fs, symbolStartOffset + symbolsize, 4))
			{
				loadElfFlag = false;
				br.Close();
				fs.Close();
				return false;
			}
			fs.Seek((long)(symbolStartOffset + symbolsize), SeekOrigin.Begin);
			// The stored length counts its own 4 bytes; a value of 40 means 36 bytes of strings,
			// which is what gets read into Str_buffer.
			strSize = br.ReadUInt32();
			if (!ByteOrder.LsbOrder)
			{ ByteOrder.SWAP4(ref strSize); }

			// A length under 4 cannot even cover its own field, and the string bytes must also fit
			// in the file.
			if (strSize < 4 || !IsInFile(fs, (ulong)fs.Position, strSize - 4))
			{
				loadElfFlag = false;
				br.Close();
				fs.Close();
				return false;
			}

			cofffile.Str_size = strSize - 4;
			cofffile.Str_buffer = br.ReadBytes((int)strSize - 4);
			#endregion

			#region 找出需要的节段
			// The scan stops as soon as both required sections have been read.
			bool infoload = false, abbrevload = false;
			string nameStr = null;
			for (int i = 0; i < cofffile.Coff_Header.f_numsections; i++)
			{
				if (cofffile.Section_Headers[i].s_size == 0
					|| !IsInFile(fs, (ulong)cofffile.Section_Headers[i].s_sectionptr, (ulong)cofffile.Section_Headers[i].s_size))
				{ continue; }

				byte[] byteArr;

				// When the first four name bytes are zero, the next four hold an offset into the
				// string table instead of the name itself.
				if (DwarfReadFunction.get_unsigned_32(cofffile.Section_Headers[i].s_name, 0) == 0)
				{
					UInt32 offset;

					offset = DwarfReadFunction.get_unsigned_32(cofffile.Section_Headers[i].s_name, 4);
					// The stored offset counts from the start of the length field, so 4 is
					// subtracted; an offset of 14 points at index 10 of Str_buffer. An
					// out-of-range offset ends the whole scan, not just this section.
					if (offset < 4 || offset - 4 >= cofffile.Str_size)
					{
						break;
					}
					offset -= 4;

					byteArr = new byte[cofffile.Str_size + 1];
					Array.Copy(cofffile.Str_buffer, offset, byteArr, 0, cofffile.Str_size - offset);
				}
				else
				{
					// A short name is stored inline in s_name; ByteToString cuts it at the first
					// zero byte, or keeps all of it if none is present.
					byteArr = cofffile.Section_Headers[i].s_name;
				}
				nameStr = ByteToString(byteArr);

				if (nameStr.Equals(DwarfSectionName.INFO_SECTION))
				{
					cofffile.Info_size = cofffile.Section_Headers[i].s_size;
					fs.Seek((long)cofffile.Section_Headers[i].s_sectionptr, SeekOrigin.Begin);
					cofffile.Info_buffer = br.ReadBytes((int)cofffile.Info_size);
					infoload = true;
				}
				else if (nameStr.Equals(DwarfSectionName.ABBREV_SECTION))
				{
					cofffile.Abbrev_size = cofffile.Section_Headers[i].s_size;
					fs.Seek((long)cofffile.Section_Headers[i].s_sectionptr, SeekOrigin.Begin);
					cofffile.Abbrev_buffer = br.ReadBytes((int)cofffile.Abbrev_size);
					abbrevload = true;
				}

				if (infoload)
				{
					if (abbrevload)
					{
						break;
					}
				}
			}
			#endregion

			// The debug string section is not searched for here, so only the info and abbreviation
			// sections decide success.
			if (0 < cofffile.Info_size && 0 < cofffile.Abbrev_size)
			{
				br.Close();
				fs.Close();
				// Wrapping the COFF data in a CElfFile lets InitAbbrev and InitCU read the same
				// elfFile fields whichever loader ran.
				elfFile = new CElfFile(cofffile);
				loadElfFlag = true;

				return true;
			}

			loadElfFlag = false;
			br.Close();
			fs.Close();
			return false;
		}

		/// <summary>
		/// 解析Abbreviation缩写信息
		/// </summary>
		/// <returns>true成功；false失败</returns>
		public bool InitAbbrev()
		{
			// Decodes .debug_abbrev in one pass: each entry is a ULEB128 code, a ULEB128 tag, one
			// children byte, then ULEB128 attribute name/form pairs ending with 0,0. A code of 0
			// closes one unit's table and is not stored. Each entry records its starting offset so
			// InitCU can match it against a unit's AbbrevOffset.
			uint offSet = 0;
			uint processed_len = 0;
			uint acode;
			uint tag, name, form;
			uint abbrev_code_start_offset = 0;


			if (!loadElfFlag)
			{
				return false;
			}
			// Clearing first means a repeated call rebuilds the list instead of appending
			// duplicates.
			debug_Abbrevs.Clear();

			AbrrevInfo abrrevInfo = null;
			AbbrevAttribute abbrevAttribute = null;
			int has_children;
			while (offSet < elfFile.Abbrev_size)
			{
				abbrev_code_start_offset = offSet;
				//第一个代表是缩写编码(与Debug信息里的编码一致)
				acode = DwarfReadFunction.read_unsigned_leb128(elfFile.Abbrev_buffer, offSet, ref processed_len);
				offSet += processed_len;
				// Stops when the code just read was the last thing in the section, which is where
				// a final 0 terminator ends up.
				if (offSet >= elfFile.Abbrev_size)
				{
					break;
				}

				// A zero code ends one table; the loop simply continues with the next unit's
				// table.
				if (acode != 0)
				{
					abrrevInfo = new AbrrevInfo();
					abrrevInfo.Offset = abbrev_code_start_offset;
					abrrevInfo.Index = acode;

					//第二个代表类型
					tag = DwarfReadFunction.read_unsigned_leb128(elfFile.Abbrev_buffer, offSet, ref processed_len);
					offSet += processed_len;
					abrrevInfo.Tag = tag;

					//第三个代表是不是该属性含有子属性
					has_children = DwarfReadFunction.get_signed_8(elfFile.Abbrev_buffer, offSet);
					// The children flag is a single byte, and only the value 1 counts as having
					// children.
					offSet++;
					abrrevInfo.Has_children = (has_children == 1) ? true : false;


					//每个属性包括两个值，第一个数表明属性类型，第二个数表明属性值形式。两者不能为空。
					name = DwarfReadFunction.read_unsigned_leb128(elfFile.Abbrev_buffer, offSet, ref processed_len);
					offSet += processed_len;
					form = DwarfReadFunction.read_unsigned_leb128(elfFile.Abbrev_buffer, offSet, ref processed_len);
					offSet += processed_len;
					// The pair is read ahead of each loop pass, so the closing 0,0 pair is
					// consumed without being added to the entry.
					while (name != 0 || form != 0)
					{
						abbrevAttribute = new AbbrevAttribute(name, form);
						name = DwarfReadFunction.read_unsigned_leb128(elfFile.Abbrev_buffer, offSet, ref processed_len);
						offSet += processed_len;
						form = DwarfReadFunction.read_unsigned_leb128(elfFile.Abbrev_buffer, offSet, ref processed_len);
						offSet += processed_len;

						abrrevInfo.Abbrev_attrs.Add(abbrevAttribute);
					}

					// Entries are appended in section order, which InitCU relies on when it copies
					// a unit's entries by position.
					debug_Abbrevs.Add(abrrevInfo);
				}
			}

			return true;
		}

		/// <summary>
		/// 解析Compilation Units编译单元信息
		/// </summary>
		/// <returns>true成功；false失败</returns>
		public bool InitCU()
		{
			// Walks .debug_info one compilation unit at a time: a header with length, version,
			// abbreviation offset and address size, then DIEs up to the unit's end. parentDie is
			// the last DIE that has children and still awaits its first child; firstDie is the
			// previous sibling at the current level. The two are never both set, and together they
			// decide how each new DIE is linked.
			uint offSet = 0;
			uint unitStartOffset;
			uint processed_len = 0;
			uint abbrev_code;
			uint count = 0;
			bool isFirstCU = false;

			if (!loadElfFlag)
			{
				return false;
			}
			// Clearing first lets the unit count restart at 0 on a repeated call.
			debug_CompileUnits.Clear();

			CompileUnit currentCU = null;
			DieInfo currentDie = null;


			while (offSet < elfFile.Info_size)
			{
				currentCU = new CompileUnit();
				isFirstCU = true;
				unitStartOffset = offSet;
				currentCU.OffSet = offSet;

				//
				//Length的定义是如果前四个字节（32Bits）的值小于0xfffffff0就代表长度，
				//否则就代表该段是64Bits为长度的信息，只是将0xffffffff当作一个64Bits长度的额外标识（告诉你前四个字节没有作为长度来使用）
				//
				//读取长度
				//加4的原因是表示跳过了“长度标识字段”,如果长度是使用了64Biits表示的话，那么就会出现错误
				currentCU.CuHeader.Length = DwarfReadFunction.get_unsigned_32(elfFile.Info_buffer, offSet);
				// The 4 bytes of the length field are not included in Length, which is why later
				// end calculations add them back.
				offSet += 4;


				//判断是不是64Bit  
				bool dw64 = (0xffffffff == currentCU.CuHeader.Length);
				// A length of 0xffffffff marks the 64-bit format, in which an 8-byte length
				// follows and offsets in the header are 8 bytes wide.
				if (dw64)
				{
					currentCU.CuHeader.Length = DwarfReadFunction.get_unsigned_64(elfFile.Info_buffer, offSet);
					offSet += 8;
					currentCU.CuHeader.OffsetSize = 8 ;
				}
				else if (0 == currentCU.CuHeader.Length)
				{
					currentCU.CuHeader.Length = DwarfReadFunction.get_unsigned_64(elfFile.Info_buffer, unitStartOffset);
					offSet += 4;
					currentCU.CuHeader.OffsetSize = 8 ;  
				}

				currentCU.CuHeader.Version = DwarfReadFunction.get_unsigned_16(elfFile.Info_buffer, offSet);
				offSet += 2;
				if (dw64)
				{
					//调试段内存储调试段在abbrev文件段内的偏移，如果dwarf文件为64位的话，那么就只有最开始的4个字节是组成long的类型，因为这只是一个文件内的偏移
					currentCU.CuHeader.AbbrevOffset =(UInt32)DwarfReadFunction.get_unsigned_64(elfFile.Info_buffer, offSet);
					offSet += 8;
				}
				else
				{
					//调试段内存储调试段在abbrev文件段内的偏移，如果dwarf文件为32位的话，那么就是四个字节
					currentCU.CuHeader.AbbrevOffset = DwarfReadFunction.get_unsigned_32(elfFile.Info_buffer, offSet);
					offSet += 4;
				}

				// AddrSize is the size in bytes of target addresses inside this unit's attributes.
				currentCU.CuHeader.AddrSize = DwarfReadFunction.get_unsigned_8(elfFile.Info_buffer, offSet);
				offSet++;


				DieInfo parentDie = null;
				DieInfo firstDie = null;
				// For a 32-bit unit, Length bytes follow the 4-byte length field, so the DIEs end
				// at unitStartOffset + 4 + Length.
				while ((offSet < (unitStartOffset + 4 + currentCU.CuHeader.Length)))
				{
					abbrev_code = 0;

					uint conStartOffset = offSet;
					abbrev_code = DwarfReadFunction.read_unsigned_leb128(elfFile.Info_buffer, offSet, ref processed_len);
					offSet += processed_len;
					// A zero code ends a sibling list and moves one level up. For A (with
					// children), B (no children), 0, C: A becomes parentDie; B gets A as parent
					// and becomes A's first child and firstDie; the 0 sets firstDie to B's parent
					// A; C then becomes A's sibling and takes A's parent.
					if (abbrev_code == 0 && processed_len > 0) //处理代表空DIE的0x00
					{
						currentDie = new DieInfo();
						// currentCU.OffSet equals unitStartOffset, so this works out to the DIE's
						// offset within the whole .debug_info section; that offset is also the key
						// in DieInfos.
						currentDie.Offset = conStartOffset - unitStartOffset + currentCU.OffSet;
						currentDie.Index = 0x00;
						currentCU.DieInfos.Add(currentDie.Offset, currentDie);

						if (firstDie != null)
						{
							firstDie = firstDie.ParentDie;
							parentDie = null;
						}
						else
						{
							firstDie = parentDie;
							parentDie = null;
						}

					}
					else
					{
						// The unit's abbreviation dictionary is filled once, at its first non-null
						// DIE. Entries are copied from the one whose offset equals AbbrevOffset
						// until a code of 0 or a code already copied, since a repeated code means
						// the next unit's table has begun.
						if (isFirstCU)
						{
							uint indexTemp = 0;
							for (indexTemp = 0; indexTemp < debug_Abbrevs.Count; indexTemp++)
							{
								if ((debug_Abbrevs[(int)indexTemp] as AbrrevInfo).Offset == currentCU.CuHeader.AbbrevOffset)
								{
									break;
								}
							}

							// When no entry starts at AbbrevOffset, the dictionary stays empty and
							// the first DIE's lookup throws below.
							if (indexTemp < debug_Abbrevs.Count)
							{
								for (uint iAbbrev = indexTemp; iAbbrev < debug_Abbrevs.Count; iAbbrev++)
								{
									uint Key = (debug_Abbrevs[(int)iAbbrev] as AbrrevInfo).Index;
									if (Key == 0)
									{
										break;
									}

									if (currentCU.Debug_Abbrevs.ContainsKey(Key))
									{
										break;
									}

									currentCU.Debug_Abbrevs.Add(Key, debug_Abbrevs[(int)iAbbrev] as AbrrevInfo);
								}
							}

							isFirstCU = false;
						}

						if (currentCU.Debug_Abbrevs.ContainsKey(abbrev_code))
						{
							AbrrevInfo abreviation = currentCU.Debug_Abbrevs[abbrev_code];

							//存储各条DIE信息
							currentDie = new DieInfo();
							currentDie.Offset = conStartOffset - unitStartOffset + currentCU.OffSet;
							currentDie.Index = abbrev_code;

							// LoadDieInformation reads this DIE's attributes according to the
							// abbreviation, using the debug string buffer for string forms, and
							// reports the bytes consumed in processed_len.
							currentDie.LoadDieInformation(elfFile.Info_buffer, offSet, elfFile.Dbgstr_buffer, elfFile.Dbgstr_size, ref processed_len, abreviation, currentCU);
							offSet += processed_len;

							currentCU.DieInfos.Add(currentDie.Offset, currentDie);

							// A pending previous sibling takes priority: the new DIE becomes its
							// SiblingDie and shares its parent; otherwise, the new DIE is the
							// first child of parentDie.
							if (firstDie != null)
							{
								firstDie.SiblingDie = currentDie;
								currentDie.ParentDie = firstDie.ParentDie;
							}
							else if (parentDie != null)
							{
								currentDie.ParentDie = parentDie;
								if (parentDie.FirstChildDie == null)
								{
									parentDie.FirstChildDie = currentDie;
								}
							}

							// A DIE with children opens a new level for the DIEs that follow;
							// otherwise, it becomes the previous sibling for the next one.
							if (currentDie.Has_children)
							{
								parentDie = currentDie;
								firstDie = null;
							}
							else
							{
								firstDie = currentDie;
								parentDie = null;
							}

						}
						else
						{
							// An unknown code stops the whole InitCU call, because nothing in this
							// class catches the exception.
							throw new Exception(string.Format("Abbreviation index '{0}' not found for Compilation Unit at offset {1}", abbrev_code, currentCU.OffSet));
						}
					}
				}


				// The next unit starts after the length field (4 bytes, or 12 in the 64-bit
				// format) plus Length; if the DIE walk ended elsewhere, offSet jumps there,
				// clamped to the section size so the outer loop still ends.
				ulong next_cu_offset = currentCU.OffSet + (dw64 ? 12ul : 4ul);
				next_cu_offset += currentCU.CuHeader.Length;

				if (offSet != next_cu_offset)
				{
					offSet = (uint)Math.Min(next_cu_offset, (ulong)elfFile.Info_size);
				}

				// Units are stored even when they contain no DIEs.
				debug_CompileUnits.Add(count++, currentCU);
			}

			return true;
		}

		/// <summary>
		/// 解析调试信息
		/// </summary>
		/// <returns>返回null失败，否则返回解析后的信息</returns>
		public Dictionary<string, Module> Parse()
		{
			// Every call starts with empty results, so modules from an earlier Parse are never
			// mixed in.
			modules = new Dictionary<string, Module>();
			enumTypes = new Dictionary<string, Ieee695.Type>();
			enumNames = new List<string>();
			enumAssociations = new List<EnumAssociation>();

			//初始化调试信息
			InitAbbrev();
			// InitAbbrev must come first, because InitCU copies each unit's abbreviations out of
			// debug_Abbrevs.
			InitCU();

			//初始化其他信息
			string moduleName = null;
			CompileUnit currentCU = null;
			int i = 0;

			// Types are gathered once over all units, and this single dictionary is shared by
			// reference with every Module created below.
			Dictionary<int, Ieee695.Type> TempTypes = GetAllTypesFromDwarf();//获取类型
			foreach (KeyValuePair<uint, CompileUnit> pair in debug_CompileUnits)
			{
				currentCU = pair.Value;
				// Units without a module name are skipped and also leave the progress value
				// unchanged.
				moduleName = currentCU.GetModuleName();

				if (!string.IsNullOrEmpty(moduleName))
				{
					bool isNewModule = false;
					Module currentModule = null;
					// Several units with the same module name are merged into one Module.
					if (!modules.TryGetValue(moduleName, out currentModule))
					{
						currentModule = new Module(moduleName);
						currentModule.Types = TempTypes;
						isNewModule = true;
					}

					// A new Module is only kept when its variables converted successfully; an
					// existing one stays either way.
					if (ConvertCUToModule(currentCU, currentModule))
					{
						if (isNewModule)
						{
							modules.Add(moduleName, currentModule);
						}
					}

					elfParseProgress = i++ * 100 / debug_CompileUnits.Count;
				}
			}

			// Null rather than an empty dictionary signals that no named module produced
			// variables.
			if (0 < modules.Count)
			{
				return modules;
			}
			return null;
		}


		/// <summary>
		/// 转换CU到Module中——获取变量信息
		/// </summary>
		/// <param name="currentCU">当前编译单元</param>
		/// <param name="currentModule">当前模块</param>
		/// <returns>true成功；false失败</returns>
		private bool ConvertCUToModule(CompileUnit currentCU, Module currentModule)
		{
			// Copies each variable of the unit into the module as an IEEE-695 Variable keyed by
			// VariableNumber; a number already present keeps its first variable. TypeIndex refers
			// to a key in the shared types dictionary built by GetAllTypesFromDwarf.
			List<ElfVariableInfo> variableList = null;

			variableList = currentCU.GetVariableInformation();
			if (variableList == null)
			{
				return false;
			}

			#region 通过Elf变量类和IEEE-695变量类对应来完成添加
			Ieee695.Variable Tmpvariable;
			foreach (ElfVariableInfo elfVariableInfo in variableList)
			{
				Tmpvariable = new Ieee695.Variable(elfVariableInfo.Name, (int)elfVariableInfo.TypeIndex);
				Tmpvariable.Address = (int)elfVariableInfo.Address;
				Tmpvariable.Module = currentModule;

				if (!currentModule.Variables.ContainsKey((int)elfVariableInfo.VariableNumber))
				{
					currentModule.Variables.Add((int)elfVariableInfo.VariableNumber, Tmpvariable);
				}
			}
			#endregion

			return true;
		}


		/// <summary>
		/// 获取所以的类型
		/// </summary>
		/// <returns>类型列表</returns>
		private Dictionary<int, Ieee695.Type> GetAllTypesFromDwarf()
		{
			// Keys are the Index values reported by each converted DWARF type, and each handler
			// skips an index already present, so the first definition wins.
			Dictionary<int, Ieee695.Type> TempTypes = new Dictionary<int, Ieee695.Type>();

			foreach (CompileUnit currentCu in debug_CompileUnits.Values)
			{
				foreach (DieInfo die in currentCu.DieInfos.Values)
				{
					BaseType baseType = null;
					ELFArray arrayType = null;
					ELfAggregate aggregateType = null;
					ELFEnumration enumType = null;
					ELFTypeName typeNameType = null;
					ELFConst constType = null;
					TIFarType tIFarType = null;
					bool isUnion = false;

					//调试信息
					uint OffSet = 0, Tag = 0;

					// Each DIE is converted inside its own try, so a failing DIE shows its offset
					// and tag and the scan moves on to the next one.
					try
					{

						#region [根据Dwarf的类型来实现通过对象的转换来获取Ieee的信息]
						OffSet = die.Offset;
						Tag = die.Tag;
						switch ((dwarf_tag)(die.Tag))
						{
								#region [DW_TAG_base_type-基类型]
							case dwarf_tag.DW_TAG_base_type:
								baseType = die.GetBaseType();
								if (baseType == null)
								{ break; }

								HandleElfBaseType(TempTypes, baseType);
								break;
								#endregion

								#region [DW_TAG_array_type-数组类型]
							case dwarf_tag.DW_TAG_array_type:
								{
									arrayType = die.GetELFArray();
									if (arrayType == null)
									{ break; }

									HandleElfArrayType(TempTypes, arrayType);
								}

								break;
								#endregion

								#region [DW_TAG_union_type/DW_TAG_structure_type-联合体/结构类型]
							case dwarf_tag.DW_TAG_structure_type:
							case dwarf_tag.DW_TAG_union_type:
								{
									// Structures and unions share one converter, which is told by
									// isUnion which of the two it is building.
									if (die.Tag == (uint)dwarf_tag.DW_TAG_union_type) //union的编码
									{  isUnion = true; }

									aggregateType = die.GetELFAggregate(isUnion);
									if (aggregateType == null)
									{ break; }
									HandleElfAggregateType(TempTypes, aggregateType);
								}
								break;
								#endregion

								#region [DW_TAG_enumeration_type-枚举类型]
							case dwarf_tag.DW_TAG_enumeration_type:
								{
									enumType = die.GetELFEnumration();
									if (enumType == null)
									{ break; }

									HandleElfEnumrationType(TempTypes, enumType);
								}
								break;
								#endregion

								#region [DW_TAG_typedef-类型定义]
							case dwarf_tag.DW_TAG_typedef:
								{
									typeNameType = die.GetELFTypeName();
									if (typeNameType == null)
									{ break; }

									HandleElfDefType(TempTypes, typeNameType);
								}
								break;
								#endregion

								#region [DW_TAG_const_type-常量类型]
							//const type：用于定于程序中的常量类型，对于嵌入式系统而言，这个在调试中影响不大
							case dwarf_tag.DW_TAG_const_type:
							// Const and volatile qualifiers are converted the same way, as a named
							// alias of their underlying type.
							case dwarf_tag.DW_TAG_volatile_type:  //volatile type：目的在于告诉编译器该变量随时可能改变，编译器不能对其进行优化
								{
									constType = die.GetELFConst();
									if (constType == null)
									{ break; }

									HandleElfConstType(TempTypes, constType);
								}
								break;
								#endregion

								#region [ICCV850-Is special supported]
							// Both TI far and near types become a named alias of their underlying
							// type.
							case dwarf_tag.DW_TAG_TI_FARTYPE:
							case dwarf_tag.DW_TAG_TI_NEARTYPE:
								{
									tIFarType = die.GetTIFarType();
									if (tIFarType == null)
									{ break; }

									HandleTIFarType(TempTypes, tIFarType);
								}
								break;
								#endregion

							default:
								break;
						}
						#endregion

					}
					catch
					{
						// OffSet and Tag are set before the switch so the message can name the DIE
						// that failed.
						MessageBox.Show(string.Format("offset = '{0}',tag = '{1}'", OffSet, Tag));
					}
				}
			}

			#region [处理位域类型]
			// Bit-field pass: a member counts as a bit field when its bit size or bit offset is
			// not a multiple of 8, so an 8-bit member at bit offset 0 keeps its plain type. Its
			// Offset becomes a bit offset, e.g. byte 2 at bit 3 gives 19, and it gets a new
			// BitField type at the first free key at or above 0x64.
			int maxTypeIndex = 0x64;
			// The loop runs over a copy because new BitField entries are added to TempTypes while
			// it iterates.
			Dictionary<int, Ieee695.Type> tmpTypes = new Dictionary<int, Ieee695.Type>(TempTypes);
			foreach (Ieee695.Type type in tmpTypes.Values)
			{
				if (type is Ieee695.Aggregate)
				{
					foreach (Ieee695.AggregateMember aggregateMember in (type as Ieee695.Aggregate).Members)
					{
						if (aggregateMember.BitSize > 0)
						{
							if (((aggregateMember.BitSize % 8) != 0) || ((aggregateMember.BitOffset % 8) != 0))
							{
								aggregateMember.Offset = (aggregateMember.Offset * 8) + (aggregateMember.BitOffset);
								Ieee695.BitField tmpBitField = new BitField();
								tmpBitField.BaseTypeIndex = aggregateMember.TypeIndex;
								tmpBitField.Size = aggregateMember.BitSize;
								// Skipping occupied keys keeps the new BitField entries from
								// colliding with type indexes taken from the DWARF data.
								while (TempTypes.ContainsKey(maxTypeIndex))
								{
									maxTypeIndex++;
								}
								aggregateMember.TypeIndex = maxTypeIndex;
								TempTypes.Add(maxTypeIndex++, tmpBitField);
							}
						}
					}
				}
			}
			#endregion
			return TempTypes;
		}

		#region [AllTypeConversions]
		/// <summary>
		/// 将elf类型为base type的进行类型的转换，最终进去存储到Types的列表中
		/// </summary>
		/// <param name="Types">列表</param>
		/// <param name="baseType">变量</param>
		private void HandleElfBaseType(Dictionary<int, Ieee695.Type> Types, BaseType baseType)
		{
			// Signed and unsigned integers and floats become SimpleType entries sized in bits; any
			// other encoding produces no type, so references to it find no entry. Floats are
			// always marked signed.
			bool isSigned = false;
			bool isFloating = false;

			//编码信息
			switch ((dwarf_encoding_type)(baseType.Encodeing))
			{
				case dwarf_encoding_type.DW_ATE_signed:
				case dwarf_encoding_type.DW_ATE_signed_char:
					{
						isSigned = true;
						break;
					}

				case dwarf_encoding_type.DW_ATE_unsigned:
				case dwarf_encoding_type.DW_ATE_unsigned_char:
					{
						isSigned = false;
						break;
					}
				case dwarf_encoding_type.DW_ATE_float:
					{
						isFloating = true;
						break;
					}
				default: 
					{
						return;
					}
			}


			// The check comes after the encoding switch, so an unsupported encoding returns before
			// it and never adds an entry.
			if (Types.ContainsKey((int)baseType.Index))
			{
				return;
			}

			//进行类型转换
			if (isFloating)
			{
				Types.Add((int)baseType.Index, new Ieee695.SimpleType("base float signed type", (int)baseType.BitSize, ASAP2Generator.Ieee695.Format.FloatingPoint, true));
				return;
			}

			if (isSigned)
			{
				Types.Add((int)baseType.Index, new Ieee695.SimpleType("base signed type", (int)baseType.BitSize, ASAP2Generator.Ieee695.Format.Integer, true));
				return;
			}
			else
			{
				Types.Add((int)baseType.Index, new Ieee695.SimpleType("base unsigned type", (int)baseType.BitSize, ASAP2Generator.Ieee695.Format.Integer, false));
				return;
			}
		}

        /// <summary>
        /// Inner dimensions of multi-dimensional arrays get negative keys counting down from -100;
        /// the counter lives on the instance so each array receives keys no other array uses.
        /// </summary>
        private int arrayDimOffset = -100;//数组的偏移值,用于存储多维度的数据
		/// <summary>
		/// 将elf类型为array type的进行类型的转换，最终进去存储到Types的列表中
		/// </summary>
		/// <param name="Types">列表</param>
		/// <param name="arrayType">变量</param>
		public void HandleElfArrayType(Dictionary<int, Ieee695.Type> Types, ELFArray arrayType)
		{
			// A repeated index returns before any negative keys are used.
			if (Types.ContainsKey((int)arrayType.Index))
			{
				return;
			}
			ASAP2Generator.Ieee695.CArray ieee695ArrayType = new ASAP2Generator.Ieee695.CArray();

			// The outermost dimension's bound goes on the type stored under the array's own index.
			ieee695ArrayType.HighBound = arrayType.UpperBound[0];
			int arrayindex = (int)arrayType.Index;//数据的索引
			int arrayTypeIndex = (int)arrayType.TypeIndex;//数据的类型索引
            
            //循环处理所有的数据 
			if (arrayType.UpperBound.Count > 1)
			{
                //循环头
                //多维数组从后往前来处理
                //例如 arrayType.UpperBound=(4,3,5)
                //先处理第二项（3，5）的情况，第二项（3，5）（5代表元素的个数，3代表数组元素的总个数）就是存储了数组索引为4的这条数据在array列表中，所对应的释义（最大长度），最小长度，与基类型这三个属性
                //再处理第一项（4）的情况，第一项（4）（4代表元素的个数，同时也是一个list结构的索引值）就是存储了数组索引为arrayindex的这条数据在array列表中，所对应的释义（最大长度），最小长度，与基类型这三个属性（而这时的基类型就是第二项所存在的i）
                //所以可以理解为一个树形结构，只是各自链接各自
                //
				for (int i = arrayType.UpperBound.Count - 1; i > 0; i--)
				{
					// Each inner dimension gets its own CArray stored under a negative key.
					ASAP2Generator.Ieee695.CArray ieee695ArrayTypeTemp = new ASAP2Generator.Ieee695.CArray();
					ieee695ArrayTypeTemp.HighBound = arrayType.UpperBound[i];//最大长度

                    //判断是不是顶层的类型，如果是的话，那么将他作为存储在list中的索引值，将他的最终数据类型赋值进去，对于第一个第一维度是特殊类型需要做特殊处理
					if (i == (arrayType.UpperBound.Count - 1))
					{
                        //因为第一次肯定会进去，所以可以放在for循环的最前面处理
						ieee695ArrayTypeTemp.ComponentTypeIndex = arrayTypeIndex;
					}
                    else 
                    {
                        //如果不是第一项的话，那么索引值
                        ieee695ArrayTypeTemp.ComponentTypeIndex = this.arrayDimOffset + 1;
                    }
                    // The key just used is remembered so the next outer level, or the final type,
                    // points at it.
                    arrayTypeIndex = this.arrayDimOffset;//基类型
					Types.Add(this.arrayDimOffset--, ieee695ArrayTypeTemp);//存储这个类型
				}
			}
			// For bounds (4,3,5) with element type T and the counter at -100: key -100 holds bound
			// 5 with component T, key -101 holds bound 3 with component -100, and the array's own
			// index holds bound 4 with component -101. A single-dimension array points straight at
			// T.
			ieee695ArrayType.ComponentTypeIndex = arrayTypeIndex;//来处理最后一个数据
			Types.Add(arrayindex, ieee695ArrayType);
			return;


          
		}

		/// <summary>
		/// 将elf类型为Enumration Types类型的进行类型的转换，最终进去存储到Types的列表中
		/// </summary>
		/// <param name="Types">列表</param>
		/// <param name="enumType">变量</param>
		public void HandleElfEnumrationType(Dictionary<int, Ieee695.Type> Types, ELFEnumration enumType)
		{
			// Size is set to the number of constants, not a size in bytes; an empty enum or
			// constant name leaves the default name in place.
			if (Types.ContainsKey((int)enumType.Index))
			{
				return;
			}
			ASAP2Generator.Ieee695.Enumeration ieee695EnumrationType = new ASAP2Generator.Ieee695.Enumeration();

			if (!string.IsNullOrEmpty(enumType.Name))
			{
				ieee695EnumrationType.Name = enumType.Name;
			}

			ieee695EnumrationType.Size = enumType.EnumConstants.Count;

			foreach (ELFEnumConstant constant in enumType.EnumConstants)
			{
				ASAP2Generator.Ieee695.EnumerationConstant enumerationConstant = new EnumerationConstant();

				if (!string.IsNullOrEmpty(constant.Name))
				{
					enumerationConstant.Name = constant.Name;
				}
				enumerationConstant.Value = constant.Value;
				ieee695EnumrationType.Constants.Add(enumerationConstant);
			}

			Types.Add((int)enumType.Index, ieee695EnumrationType);
			return;
		}

		/// <summary>
		/// 将elf类型为Aggregate Types类型的进行类型的转换，最终进去存储到Types的列表中
		/// </summary>
		/// <param name="Types">列表</param>
		/// <param name="aggregateType">变量</param>
		public void HandleElfAggregateType(Dictionary<int, Ieee695.Type> Types, ELfAggregate aggregateType)
		{
			// AggregateType 0 becomes a struct and any other value a union. Member offsets, bit
			// offsets and bit sizes are copied as they are; GetAllTypesFromDwarf later rewrites
			// members whose bit fields are not byte-aligned.
			if (Types.ContainsKey((int)aggregateType.Index))
			{
				return;
			}
			ASAP2Generator.Ieee695.Aggregate ieee695AggregateType = new ASAP2Generator.Ieee695.Aggregate();

			//确定结构体类型还是联合体类型
			if (aggregateType.AggregateType == 0)
			{
				ieee695AggregateType.AggregateType = ASAP2Generator.Ieee695.AggregateType.Struct;
			}
			else
			{
				ieee695AggregateType.AggregateType = ASAP2Generator.Ieee695.AggregateType.Union;
			}

			//记录大小
			ieee695AggregateType.Size = (int)aggregateType.Size;

			//记录成员对象列表

			foreach (ElfAggregateMember member in aggregateType.Members)
			{
				ASAP2Generator.Ieee695.AggregateMember tmpMember = new AggregateMember();
				tmpMember.TypeIndex = (int)member.TypeIndex;
				// Offset is still in bytes here; the later bit-field pass may turn it into a bit
				// offset.
				tmpMember.Offset = (int)member.Offset;
				tmpMember.BitOffset = (int)member.BitOffSset;
				tmpMember.Name = member.Name;
				tmpMember.BitSize = (int)member.BitSize;
				ieee695AggregateType.Members.Add(tmpMember);
			}

			Types.Add((int)aggregateType.Index, ieee695AggregateType);
			return;
		}

		/// <summary>
		/// 将elf类型为Type Types类型的进行类型的转换，最终进去存储到Types的列表中
		/// </summary>
		/// <param name="Types">列表</param>
		/// <param name="defType">变量</param>
		private void HandleElfDefType(Dictionary<int, Ieee695.Type> Types, ELFTypeName defType)
		{
			// A typedef becomes a TypeName that keeps the typedef's name and points at its
			// underlying type index.
			if (Types.ContainsKey((int)defType.Index))
			{
				return;
			}
			ASAP2Generator.Ieee695.TypeName ieee695DefType = new ASAP2Generator.Ieee695.TypeName();
			ieee695DefType.Name = defType.Name;
			ieee695DefType.UnderlyingTypeIndex = (int)defType.UnderlyingTypeIndex;

			Types.Add((int)defType.Index, ieee695DefType);
			return;
		}

		/// <summary>
		/// 将elf类型为const Types类型的进行类型的转换，最终进去存储到Types的列表中
		/// </summary>
		/// <param name="Types">列表</param>
		/// <param name="constType">变量</param>
		private void HandleElfConstType(Dictionary<int, Ieee695.Type> Types, ELFConst constType)
		{
			// The qualifier carries no information of its own here; the entry is just a TypeName
			// that refers on to its underlying type.
			if (Types.ContainsKey((int)constType.Index))
			{
				return;
			}

			ASAP2Generator.Ieee695.TypeName ieee695ConstType = new ASAP2Generator.Ieee695.TypeName();
			ieee695ConstType.Name = "Const Type";
			ieee695ConstType.UnderlyingTypeIndex = (int)constType.UnderlyingTypeIndex;

			Types.Add((int)constType.Index, ieee695ConstType);
		}

		/// <summary>
		/// 将elf类型为TI FarType Types类型的进行类型的转换，最终进去存储到Types的列表中
		/// </summary>
		/// <param name="Types">列表</param>
		/// <param name="tiFarType">变量</param>
		private void HandleTIFarType(Dictionary<int, Ieee695.Type> Types, TIFarType tiFarType)
		{
			// Stored the same way as const types, as a TypeName pointing at the underlying type.
			if (Types.ContainsKey((int)tiFarType.Index))
			{
				return;
			}

			ASAP2Generator.Ieee695.TypeName ieee695ConstType = new ASAP2Generator.Ieee695.TypeName();

			ieee695ConstType.Name = "TI  Type";
			ieee695ConstType.UnderlyingTypeIndex = (int)tiFarType.UnderlyingTypeIndex;

			Types.Add((int)tiFarType.Index, ieee695ConstType);
		}


		#endregion
		/// <summary>
		/// 将字节流轨迹为字符串
		/// </summary>
		/// <param name="bytes">字节</param>
		/// <returns>字符串</returns>
		private static bool IsInFile(Stream stream, ulong offset, ulong size)
		{
			// Tests offset first so that length - offset cannot wrap around, and subtracts instead
			// of adding so offset + size cannot overflow; with length 100, offset 90 and size 20,
			// 20 > 10 gives false.
			ulong length = (ulong)stream.Length;
			return offset <= length && size <= length - offset;
		}

		private static string ByteToString(byte[] bytes)
		{
			// Encoding.Default is the platform's default encoding, so section names are assumed to
			// be plain ASCII-compatible text.
			string nameStr = System.Text.Encoding.Default.GetString(bytes);

			// The name ends at the first zero byte; an array with no zero byte is returned whole.
			int charIndex = nameStr.IndexOf((char)0x00);
			if (charIndex != -1)
			{
				nameStr = nameStr.Substring(0, charIndex);
			}
			return nameStr;
		}


	}

}
