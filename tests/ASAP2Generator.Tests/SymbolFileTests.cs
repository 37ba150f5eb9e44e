using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ASAP2Generator;
using ASAP2Generator.Ieee695;
using Xunit;
using Type = ASAP2Generator.Ieee695.Type;
using Module = ASAP2Generator.Ieee695.Module;

namespace ASAP2Generator.Tests
{
    /// <summary>
    /// IEEE-695, Softune .abs, KEIL166 and OMF166 symbol files, written by hand from the record
    /// layouts the parsers read.
    /// </summary>
    public class SymbolFileTests
    {
        /// <summary>Bytes from parts: an int is one byte, a string is length-prefixed, a byte[] is copied.</summary>
        static byte[] B(params object[] parts)
        {
            List<byte> bytes = new List<byte>();
            foreach (object part in parts)
            {
                if (part is string) { bytes.Add((byte)((string)part).Length); bytes.AddRange(Encoding.ASCII.GetBytes((string)part)); }
                else if (part is byte[]) bytes.AddRange((byte[])part);
                else bytes.Add((byte)(int)part);
            }
            return bytes.ToArray();
        }

        static string Write(byte[] data, string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            System.IO.File.WriteAllBytes(path, data);
            return path;
        }

        static Dictionary<string, Module> Parse(string path, LoadFileType fileType, out List<string> enumNames)
        {
            Dictionary<string, Type> enumTypes;
            return new MapFileParser().Parse(path, fileType, out enumTypes, out enumNames);
        }

        static Variable Tree(Module module, string name)
        {
            return module.TreeVariables.Values.Single(v => v.Name == name);
        }

        // IEEE-695: MB, a type block (BB1: names, enum, struct, array types), a variable block
        // (BB3: NN name, ATN type, ASN address), BE, ME.
        static byte[] Ieee695File()
        {
            return B(0xE0, "68000", "main",
                0xF8, 1, 0, "main",
                0xF0, 0x20, "mode_t", 0xF2, 0x30, 0xCE, 0x20, 78, "A", 0, "B", 1, "C", 2,
                0xF0, 0x21, "pt", 0xF2, 0x31, 0xCE, 0x21, 83, 4, "x", 4, 0, "y", 4, 2,
                0xF2, 0x32, 0xCE, 0, 90, 3, 9,
                0xF9,
                0xF8, 3, 0, "main",
                0xF0, 0x40, "speed", 0xF1, 0xCE, 0x40, 5, 0xE2, 0xCE, 0x40, 0x82, 0x10, 0x00,
                0xF0, 0x41, "gain", 0xF1, 0xCE, 0x41, 19, 0xE2, 0xCE, 0x41, 0x82, 0x10, 0x02,
                0xF0, 0x42, "cfg", 0xF1, 0xCE, 0x42, 0x31, 0xE2, 0xCE, 0x42, 0x82, 0x10, 0x10,
                0xF0, 0x43, "tab", 0xF1, 0xCE, 0x43, 0x32, 0xE2, 0xCE, 0x43, 0x82, 0x10, 0x20,
                0xF0, 0x44, "mode", 0xF1, 0xCE, 0x44, 0x30, 0xE2, 0xCE, 0x44, 0xBE, 0x82, 0x10, 0x30, 0xBF,
                0xF9, 0xE1);
        }

        /// <summary>Softune record: type, big-endian length counting the whole record, body, checksum.</summary>
        static byte[] Rec(int type, params object[] body)
        {
            byte[] data = B(body);
            return B(type, (data.Length + 4) >> 8, (data.Length + 4) & 0xFF, data, 0);
        }

        // Softune .abs: II, HD (segmented, 2-byte addresses, shift 4), UN with its SC section
        // 0x0001:0x0FF0 = 0x1000, DUN, base types (DBT), struct and enum blocks (DMB with member,
        // constant and tag DSY records), variables (DSY), an array (DAR) and a pointer (DPT, dropped),
        // then a register variable (assignment type 1, not kept) and its pointer.
        static byte[] SoftuneFile()
        {
            return B(Rec(0x00, 2, 2, 1, 1, 0, 0),
                Rec(0x04, 0, 0, new byte[14], 0, 1, 0, 0, 0, 0, "lnk", 0, 8, 1, 2, 0, 0, 4, 1, 0, 1, 0, 0, "main", "cpu"),
                Rec(0x10, "main"), Rec(0x12, 0, 0, 1, 0x0F, 0xF0, 0, 0, 0x40, 0, 0, 0, 0, "DATA"), Rec(0x32, 0, 0),
                Rec(0x42, 0, 1, 1, 2, "ushort"), Rec(0x42, 0, 2, 0, 1, "char"), Rec(0x42, 0, 3, 1, 1, "uchar"),
                Rec(0x43, 0, 0, 0x10, 0, 4, 1), Rec(0x34, 5, 0, 1, "x", 0, 0, 0, 0, 2), Rec(0x34, 5, 0, 1, "y", 0, 0, 2, 0, 2),
                Rec(0x43, 1), Rec(0x34, 4, 0, 0x10, "pt", 0),
                Rec(0x43, 0, 0, 0x11, 0, 2, 3), Rec(0x34, 6, 0, 0x11, "A", 1, 0), Rec(0x34, 6, 0, 0x11, "B", 1, 1),
                Rec(0x34, 6, 0, 0x11, "C", 1, 2), Rec(0x43, 1), Rec(0x34, 4, 0, 0x11, "mode_t", 0),
                Rec(0x34, 1, 0, 1, "speed", 4, 0, 0, 0, 0), Rec(0x34, 1, 0, 2, "gain", 4, 0, 0, 0, 2),
                Rec(0x34, 1, 0, 0x10, "cfg", 4, 0, 0, 0, 0x10),
                Rec(0x34, 1, 0, 3, "tab", 4, 0, 0, 0, 0x20), Rec(0x46, 0, 0, 10, 1, 0, 9, 0, 0),
                Rec(0x34, 1, 0, 0x11, "mode", 4, 0, 0, 0, 0x30),
                Rec(0x34, 1, 0, 1, "ptr", 4, 0, 0, 0, 0x40), B(0x48, 0, 4, 0x33),
                Rec(0x34, 1, 0, 1, "reg", 1, "R0"), B(0x48, 0, 4, 0x33));
        }

        [Theory]
        [InlineData(".695")]
        [InlineData(".abs")]
        public void Ieee695AndSoftuneFilesGiveModulesVariablesAndTypes(string kind)
        {
            List<string> enumNames = null;
            Dictionary<string, Module> modules = null;
            byte[] file = kind == ".abs" ? SoftuneFile() : Ieee695File();
            Assert.Empty(DwarfTests.Answering(() => modules = Parse(Write(file, kind), LoadFileType.IEEE695, out enumNames)));
            Module main = modules.Values.Single();
            Assert.Equal("main", main.Name);
            Assert.Equal(new[] { "speed", "gain", "cfg", "tab", "mode" }, main.TreeVariables.Values.Select(v => v.Name));
            Assert.Equal(0x1000, Tree(main, "speed").Address);
            SimpleType speed = (SimpleType)Tree(main, "speed").Type, gain = (SimpleType)Tree(main, "gain").Type;
            Assert.Equal(new object[] { 16, false, 8, true }, new object[] { speed.Size, speed.Signed, gain.Size, gain.Signed });
            Assert.Equal("pt", Tree(main, "cfg").Type.Name);
            Assert.Equal(new[] { "x", "y" }, Tree(main, "cfg").childVariables.Select(v => v.Name));
            Assert.Equal(0x1012, Tree(main, "cfg").childVariables[1].Address);
            Assert.Equal(10, Tree(main, "tab").childVariables.Count);
            Assert.Equal(0x1023, Tree(main, "tab").childVariables[3].Address);
            Assert.Equal("mode {enum mode_t}", Tree(main, "mode").AliasName);
            Assert.Equal(new[] { "A", "B", "C" }, ((Enumeration)Tree(main, "mode").Type).Constants.Select(c => c.Name));
            Assert.Equal(0x1030, Tree(main, "mode").Address);
            Assert.Equal(new[] { "mode_t" }, enumNames);
            if (kind == ".abs")
            {
                // An end address record, past its type byte as the file loop leaves it. ED is internal.
                GarraLix.IO.BinaryScanner scanner = new GarraLix.IO.BinaryScanner(Rec(0x16, 0x12, 0x34).Skip(1).ToArray());
                System.Type ed = typeof(MapFileParser).Assembly.GetType("ASAP2Generator.SoftuneAbsParse.ED");
                object end = Activator.CreateInstance(ed, scanner);
                Assert.Equal(new object[] { true, true, 0x1234 }, new object[] { ed.GetMethod("GetInfo").Invoke(end, null), scanner.End, ed.GetProperty("StartAddress").GetValue(end) });
            }
        }

        static byte[] Keil166Map()
        {
            return Encoding.ASCII.GetBytes(string.Join("\n",
                "L166 LINKER/LOCATER V5.25", "SYMBOL TABLE OF MODULE:  03a (MAIN)", "",
                "    VALUE       PUBLIC/SYMBOL  TYPE   REP     TGR  SYMBOL NAME",
                "    -----------------------------------------------------",
                "    00001000H   PUBLIC         VAR    WORD    ---  speed",
                "    00001002H   PUBLIC         VAR    BYTE    ---  gain",
                "    0xFD00.4H   PUBLIC         BIT    BIT     ---  ready",
                "    00002000H   PUBLIC         PROC   NEAR    ---  main",
                "    00001006H   PUBLIC         VAR    WORD    ---  speed",
                "INTER-MODULE CROSS-REFERENCE LISTING",
                "    00001008H   PUBLIC         VAR    WORD    ---  after"));
        }

        [Fact]
        public void Keil166MapGivesPublicVarAndBitSymbols()
        {
            List<string> enumNames = null;
            Dictionary<string, Module> modules = null;
            Assert.Empty(DwarfTests.Answering(() => modules = Parse(Write(Keil166Map(), ".map"), LoadFileType.KEIL166, out enumNames)));
            Module module = modules.Values.Single();
            Assert.Equal(new[] { "speed:1000", "gain:1002", "ready:FD00" },
                module.TreeVariables.Values.Select(v => v.Name + ":" + v.Address.ToString("X")));
        }

        /// <summary>OMF166 record: type, little-endian length (data and check byte), data, check byte making the sum 0.</summary>
        static byte[] Omf(int type, params object[] data)
        {
            byte[] record = B(type, 0, 0, B(data), 0);
            record[1] = (byte)(record.Length - 3);
            record[record.Length - 1] = (byte)-record.Sum(b => (int)b);
            return record;
        }

        // OMF166: module header, type definitions (0x80 uchar[10], 0x81 short[2][3], 0x82 struct with
        // its member list in 0x83), symbols at frame 0 (variables and a procedure), a 16K-bank frame
        // with a subtracted offset, and a 0xB6 record whose flag skips it.
        static byte[] Omf166File()
        {
            return B(Omf(0x80, "main"),
                Omf(0xF0, 0x22, 1, 0, 67, 0, 10, 0, 0, 0),
                Omf(0xF0, 0x22, 2, 0, 68, 0, 2, 0, 0, 0, 3, 0, 0, 0),
                Omf(0xF0, 0x24, 4, 0, 0, 0, 0, 0x83, 0),
                Omf(0xF0, 0x23, 2, 0, 68, 0, 0, 0, 0, 0, 0, 0, "x", 68, 0, 2, 0, 0, 0, 0, 0, "y"),
                Omf(0xB5, 0, 0, 0, 0, "speed", 0x00, 0x10, 0x10, 69, "gain", 0x02, 0x10, 0x10, 66,
                    "cfg", 0x10, 0x10, 0x10, 0x80, 0x82, "tab", 0x20, 0x10, 0x10, 0x80, 0x80,
                    "grid", 0x40, 0x10, 0x10, 0x80, 0x81, "start", 0x00, 0x20, 0x20, 1),
                Omf(0xB5, 0, 0, 1, 0x80, "far", 0x10, 0, 0x90, 70),
                Omf(0xB6, 1, 0, 0, 0, 0, "skip", 0, 0, 0x10, 69));
        }

        [Fact]
        public void Omf166FileGivesPublicVariablesWithTypes()
        {
            List<string> enumNames = null;
            Dictionary<string, Module> modules = null;
            Assert.Empty(DwarfTests.Answering(() => modules = Parse(Write(Omf166File(), ".obj"), LoadFileType.OMF166, out enumNames)));
            Module main = modules["main"];
            Assert.Equal(new[] { "speed:1000", "gain:1002", "cfg:1010", "tab:1020", "grid:1040", "far:3FF0" },
                main.TreeVariables.Values.Select(v => v.Name + ":" + v.Address.ToString("X")));
            SimpleType speed = (SimpleType)Tree(main, "speed").Type, gain = (SimpleType)Tree(main, "gain").Type;
            Assert.Equal(new object[] { 16, false, 8, true }, new object[] { speed.Size, speed.Signed, gain.Size, gain.Signed });
            Assert.Equal(0x1012, Tree(main, "cfg").childVariables[1].Address);
            Assert.Equal(0x1023, Tree(main, "tab").childVariables[3].Address);
            Variable grid1 = Tree(main, "grid").childVariables[1];
            Assert.Equal(new object[] { 0x1046, 3, 0x104A }, new object[] { grid1.Address, grid1.childVariables.Count, grid1.childVariables[2].Address });
        }

        internal static byte[] SymbolFile(string kind)
        {
            switch (kind)
            {
                case ".695": return Ieee695File();
                case ".abs": return SoftuneFile();
                case ".map": return Keil166Map();
                default: return Omf166File();
            }
        }

        /// <summary>
        /// Batch generation (/i, /k, /o) of a saved project with one measurement per original name;
        /// returns the A2L written.
        /// </summary>
        static string Generate(string kind, LoadFileType fileType, params string[] originalNames)
        {
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
            Project project = new Project { Name = "P1", ModuleName = "M1" };
            project.ConversionMethods.Add(new ConversionMethod { Name = "cm1", ConversionType = ConversionType.RAT_FUNC, CoefficientB = 1, CoefficientF = 1 });
            for (int i = 0; i < originalNames.Length; i++)
            {
                project.Measurements.Add(new Measurement("m" + i, "m" + i, DataType.UBYTE, 0, 0, 0) { Conversion = "cm1", OriginalName = originalNames[i] });
            }
            string prj = Path.GetTempFileName(), a2l = Path.GetTempFileName();
            new GarraLix.Documents.XmlFileType(typeof(Project), null, "prj", "project").Save(project, prj);

            bool generated = false;
            Assert.Empty(DwarfTests.Answering(() => generated = new CmdGenerator().GenerateA2l(fileType, prj, Write(SymbolFile(kind), kind), a2l)));
            Assert.True(generated);
            return System.IO.File.ReadAllText(a2l);
        }

        // The items take their addresses from the symbol file, keyed "module|symbol" as the symbol
        // tree names them.
        [Theory]
        [InlineData(".695", LoadFileType.IEEE695, "main")]
        [InlineData(".abs", LoadFileType.IEEE695, "main")]
        [InlineData(".map", LoadFileType.KEIL166, "K166SymbolTable")]
        [InlineData(".obj", LoadFileType.OMF166, "main")]
        public void BatchGenerationTakesAddressesFromTheSymbolFile(string kind, LoadFileType fileType, string module)
        {
            string a2l = Generate(kind, fileType, module + "|speed", module + "|gain");
            Assert.Contains("ECU_ADDRESS 0x00001000", a2l);
            Assert.Contains("ECU_ADDRESS 0x00001002", a2l);
        }

        // An array element named by an enum constant ("{enum&constant}") is found among all the
        // constants, also where the enumeration's Size is its byte size (Softune: 2 bytes, 3 constants).
        [Fact]
        public void EnumConstantKeysFindEveryConstant()
        {
            Assert.Contains("ECU_ADDRESS 0x00001022", Generate(".abs", LoadFileType.IEEE695, "main|tab|tab._{mode_t&C}"));
        }

        // An unknown IEEE-695 command, a Softune file with symbols only, a KEIL166 listing with no
        // symbol table, an OMF166 record with a bad check byte.
        [Theory]
        [InlineData(".695", LoadFileType.IEEE695, "Unsupported command (3) at offset 0000000C")]
        [InlineData(".abs", LoadFileType.IEEE695, "This file only include symbols and addresses!", "No debugging information found")]
        [InlineData(".map", LoadFileType.KEIL166, "Failed to Load KEIL 166 map file ")]
        [InlineData(".obj", LoadFileType.OMF166, "Failed to Load OMF 166 map file ", "No debugging information found")]
        public void MalformedFilesMeetTheErrorAnswer(string kind, LoadFileType fileType, params string[] expected)
        {
            byte[] file = kind == ".695" ? B(0xE0, "68000", "main", 0xE3)
                : kind == ".abs" ? Rec(0x00, 2, 1, 1, 1, 0, 0)
                : kind == ".map" ? Encoding.ASCII.GetBytes("L166 RUN COMPLETE.  0 WARNING(S).  0 ERROR(S).")
                : B(0x80, 2, 0, 0, 0);
            List<string> enumNames;
            Dictionary<string, Module> modules = new Dictionary<string, Module>();
            List<string> boxes = DwarfTests.Answering(() => modules = Parse(Write(file, kind), fileType, out enumNames));
            Assert.Null(modules);
            Assert.Equal(expected, boxes);
        }
    }
}
