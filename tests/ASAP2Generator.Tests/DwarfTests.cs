/*
 * Drives MapFileParser over the prebuilt inputs in the Data folder and checks the modules,
 * variables, addresses and C types it returns. It also feeds DieInfo hand-made attribute bytes and
 * runs the command-line generator from end to end. Message boxes raised while parsing are caught
 * by Answering, which closes them from a timer and returns their texts, so a test can demand no
 * box or exactly one. Each parsing test first sets the static LicenseMgr.nLicenseType, which all
 * tests share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BindingFlags = System.Reflection.BindingFlags;
using FieldInfo = System.Reflection.FieldInfo;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ASAP2Generator;
using ASAP2Generator.ELF;
using ASAP2Generator.Ieee695;
using Xunit;
using Type = ASAP2Generator.Ieee695.Type;

namespace ASAP2Generator.Tests
{
    /// <summary>
    /// Symbol loading from ELF/DWARF and TI COFF/DWARF (Data/make.sh makes the inputs), and batch
    /// generation from a project and such a file.
    /// </summary>
    public class DwarfTests
    {
        /// <summary>
        /// CallerFilePath fills source with this source file's path at compile time, so Data
        /// resolves next to it whatever the working directory is.
        /// </summary>
        internal static string Data(string file, [CallerFilePath] string source = "")
        {
            return Path.Combine(Path.GetDirectoryName(source), "Data", file);
        }

        /// <summary>
        /// Runs action with a window open (MapFileParser names Application.OpenForms[0] as the
        /// boxes' owner) and closes each message box it shows, leaving the window keep open;
        /// returns the boxes' texts.
        /// </summary>
        internal static List<string> Answering(Action action, Form keep = null)
        {
            List<string> texts = new List<string>();
            using (Form owner = new Form())
            using (Timer timer = new Timer())
            {
                owner.Show();
                // A Windows Forms timer ticks on the UI thread only while messages are pumped. A
                // modal message box runs its own loop, so ticks still arrive while action is
                // blocked inside one.
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // The open forms are copied with ToList before any is closed, because closing
                    // a form changes Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != owner && f != keep).ToList())
                    {
                        // A box whose type has a private msgbox_text field gives that text; any
                        // other window gives its title.
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        texts.Add(text != null ? (string)text.GetValue(box) : box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// Strips every TypeName layer, such as a typedef, so the checks see the type underneath. A
        /// type without such a layer is returned as it is.
        /// </summary>
        static Type Under(Type type)
        {
            while (type is TypeName) type = ((TypeName)type).UnderlyingType;
            return type;
        }

        [Theory]
        [InlineData("dwarf4.elf", LoadFileType.ELF)]
        [InlineData("dwarf2.elf", LoadFileType.ELF)]
        [InlineData("ti.out", LoadFileType.COFF)]
        public void ParseGivesModulesVariablesAndTypes(string file, LoadFileType type)
        {
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
            Dictionary<string, Module> modules = null;
            Dictionary<string, Type> enumTypes = null;
            List<string> enumNames = null;
            // The out parameters are filled inside the lambda, so they are read only after
            // Answering returns. Assert.Empty requires that the parse showed no box.
            Assert.Empty(Answering(() => modules = new MapFileParser().Parse(Data(file), type, out enumTypes, out enumNames)));

            // The same module names and addresses are expected from all three inputs, the two ELF
            // files and the TI COFF file alike.
            Assert.Equal(new[] { "mod1.c", "mod2.c" }, modules.Keys.OrderBy(k => k));
            Dictionary<string, Variable> vars = modules.Values.SelectMany(m => m.Variables.Values).ToDictionary(v => v.Name);
            Assert.Equal(0x804c054, vars["counter"].Address);
            Assert.Equal("mod2.c", vars["counter"].Module.Name);
            // The addresses are packed by size. Four 16-bit elements of arr at 0x804c014 end at
            // 0x804c01c, where mat begins. Six 4-byte elements of mat take 24 bytes, reaching grec
            // at 0x804c034. The 20 bytes of grec reach gun at 0x804c048.
            var expected = new Dictionary<string, int> { { "gu8", 0x804c000 }, { "vcl", 0x804c004 }, { "gs8", 0x804c008 }, { "gstate", 0x804c00c },
                { "gf", 0x804c010 }, { "arr", 0x804c014 }, { "mat", 0x804c01c }, { "grec", 0x804c034 }, { "gun", 0x804c048 }, { "other", 0x804c04c } };
            foreach (var pair in expected) Assert.Equal(pair.Value, vars[pair.Key].Address);

            // base types, typedef, const volatile
            Assert.Equal("u8", vars["gu8"].Type.Name);
            var u8 = (SimpleType)Under(vars["gu8"].Type);
            // Size counts bits: u8 is an 8-bit unsigned integer and vcl a 32-bit signed one.
            Assert.True(u8.Size == 8 && !u8.Signed && u8.Format == Format.Integer);
            Assert.True(((SimpleType)Under(vars["gs8"].Type)).Signed);
            Assert.Equal(Format.FloatingPoint, ((SimpleType)Under(vars["gf"].Type)).Format);
            var vcl = (SimpleType)Under(vars["vcl"].Type);
            Assert.True(vcl.Size == 32 && vcl.Signed);

            // arrays
            var arr = (CArray)Under(vars["arr"].Type);
            // HighBound is the last index, not the count: 3 means four elements.
            Assert.Equal(3, arr.HighBound);
            Assert.Equal(16, ((SimpleType)Under(arr.ComponentType)).Size);
            var mat = (CArray)Under(vars["mat"].Type);
            Assert.Equal(1, mat.HighBound);
            // The component type of mat is cast without Under, so the inner array must come with
            // no typedef in between.
            Assert.Equal(2, ((CArray)mat.ComponentType).HighBound);
            // mod2.c's references count from its own compile unit
            Assert.Equal(2, ((Aggregate)Under(((CArray)Under(vars["other"].Type)).ComponentType)).FindMember("w").Offset);

            // structs, unions, bit fields
            var rec = (Aggregate)Under(vars["grec"].Type);
            Assert.Equal(AggregateType.Struct, rec.AggregateType);
            Assert.Equal(20, rec.Size);
            // Members keep declaration order. 64 and 67 equal 8*8 and 8*8+3, which matches the f2
            // check below (byte 8, start bit 3), and member d sits at byte 12.
            Assert.Equal(new[] { 0, 4, 64, 67, 12 }, rec.Members.Select(m => m.Offset));
            Assert.Equal(5, ((BitField)rec.FindMember("f2").Type).Size);
            var un = (Aggregate)Under(vars["gun"].Type);
            Assert.True(un.AggregateType == AggregateType.Union && un.Size == 4);
            Assert.Equal(new[] { 0, 0 }, un.Members.Select(m => m.Offset));

            // enums
            var state = (Enumeration)Under(vars["gstate"].Type);
            // Constants keep declaration order and their negative values.
            Assert.Equal(new[] { "OFF=0", "ON=5", "ERR=-2" }, state.Constants.Select(c => c.Name + "=" + c.Value));
            Assert.Equal(new[] { "state_t" }, enumNames);
            // Assert.Same checks that enumTypes holds the very object that the variable's type
            // resolves to.
            Assert.Same(state, enumTypes["state_t"]);

            // the symbol tree: members at their offsets, array elements by word length
            var tree = modules["mod1.c"].TreeVariables.Values.ToDictionary(v => v.Name);
            Variable f2 = tree["grec"].childVariables.Single(v => v.Name == "f2");
            Assert.True(f2.Address == 0x804c034 + 8 && f2.AddressStartBit == 3 && f2.BitSize == 5);
            Assert.Equal(0x804c034 + 12, tree["grec"].childVariables.Single(v => v.Name == "d").Address);
            // mat[1][2] is element 1*3+2 = 5 of the row-major 2 by 3 matrix, so it lies 5*4 = 20
            // bytes past 0x804c01c. The expected offset is divided by MapFileParser.WordLength, as
            // the symbol tree counts it.
            Assert.Equal(0x804c01c + 5 * 4 / (int)MapFileParser.WordLength, tree["mat"].childVariables[1].childVariables[2].Address);
        }
    
        [Theory]
        [InlineData("nodebug.elf", LoadFileType.ELF, "Failed to Load ELF/DWARF file ")]
        [InlineData("dwarf4.elf", LoadFileType.COFF, "Failed to Load COFF/DWARF file ")]
        [InlineData("asm.elf", LoadFileType.ELF, "No debugging information found")]
        public void ParseAnswersFilesWithoutDebugInformation(string file, LoadFileType type, string answer)
        {
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
            Dictionary<string, Module> modules = null;
            Dictionary<string, Type> enumTypes = null;
            List<string> enumNames = null;
            // The second case reads an ELF file as COFF. Every case must show exactly one box with
            // the given text and return null modules.
            Assert.Equal(new[] { answer }, Answering(() => modules = new MapFileParser().Parse(Data(file), type, out enumTypes, out enumNames)));
            Assert.Null(modules);
        }
    
        [Fact]
        public void DieReadsTheFormsThatGccLeftOut()
        {
            // data2, data8, udata, ref1, ref2, ref8, ref_udata, block2, block4, block, strp
            uint[] forms = { 0x05, 0x07, 0x0f, 0x11, 0x12, 0x14, 0x15, 0x03, 0x04, 0x09, 0x0e };
            // One abbreviation lists the forms in order, all with attribute number 3, and the
            // bytes are read from index 1. processed must therefore equal the length less one,
            // meaning every byte after the first was consumed.
            byte[] info = { 0xFF, 0x34, 0x12, 1, 2, 3, 4, 5, 6, 7, 8, 0xE5, 0x8E, 0x26, 0x05, 0x10, 0, 0x20, 0, 0, 0, 0, 0, 0, 0,
                0x30, 2, 0, 0xAA, 0xBB, 1, 0, 0, 0, 0xCC, 1, 0xDD, 0, 0, 0, 0 };
            AbrrevInfo abbrev = new AbrrevInfo();
            abbrev.Tag = 0x24;
            foreach (uint form in forms) abbrev.Abbrev_attrs.Add(new AbbrevAttribute(3, form));
            CompileUnit cu = new CompileUnit();
            // The compile unit's offset is not zero, so the reference results show whether they
            // are counted from it, as the ELF test expects for mod2.c.
            cu.OffSet = 0x100;
            uint processed = 0;
            DieInfo die = new DieInfo();
            die.LoadDieInformation(info, 1, null, 0, ref processed, abbrev, cu);

            Assert.Equal((uint)info.Length - 1, processed);
            // The first seven forms give numbers in UnsndAttr, the three block forms give bytes in
            // BlkAttr, and the strp form gives a null StrAttr.
            Assert.Equal(new ulong[] { 0x1234, 0x0807060504030201, 624485, 0x105, 0x110, 0x120, 0x130 }, die.Attributes.Take(7).Select(a => a.UnsndAttr));
            Assert.Equal(new[] { "AABB", "CC", "DD" }, die.Attributes.Skip(7).Take(3).Select(a => BitConverter.ToString(a.BlkAttr).Replace("-", "")));
            Assert.Null(die.Attributes[10].StrAttr);

            // An added form that the loader does not read makes it throw, with the form number in
            // the message.
            abbrev.Abbrev_attrs.Add(new AbbrevAttribute(3, 0x20));
            Assert.Contains("0x20", Assert.Throws<Exception>(() => new DieInfo().LoadDieInformation(info, 1, null, 0, ref processed, abbrev, cu)).Message);
        }
    
        /// <summary>
        /// With no symbol path the project's own file (ti.out, COFF) is read, whatever type is
        /// passed.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GenerateA2lTakesAddressesAndOpenTypesFromTheSymbols(bool projectNamesTheSymbolFile)
        {
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
            // A fresh folder per run holds the project and the output; it is deleted once the
            // output has been read.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // In the true case no symbol path is passed, so ti.out is read. In the false case
            // dwarf4.elf is read as ELF. Both carry the same addresses, so one set of expectations
            // serves both.
            Project project = new Project { Name = "P", ModuleName = "M", AssociatedFileName = Data("ti.out"), AssociatedFiletype = LoadFileType.COFF };
            project.ConversionMethods.Add(new ConversionMethod { Name = "ID", ConversionType = ConversionType.RAT_FUNC, CoefficientB = 1, CoefficientF = 1 });
            // limits left equal: the type is open
            project.Measurements.Add(new Measurement("m_gf", "gf", DataType.UBYTE) { LowerLimit = 0, UpperLimit = 0, OriginalName = "mod1.c|gf", Conversion = "ID" });
            // OriginalName joins module, variable and member with '|'; m_y points at member y of
            // grec.
            project.Measurements.Add(new Measurement("m_y", "grec.y", DataType.UWORD) { OriginalName = "mod1.c|grec|y", Conversion = "ID" });
            // The name of counter has no module part, and its equal limits leave its type open as
            // well.
            project.Characteristics.Add(new Characteristic("c_counter", "counter", CharacteristicType.VALUE, DataType.UBYTE) { LowerLimit = 0, UpperLimit = 0, OriginalName = "counter", Conversion = "ID" });
            string prj = Path.Combine(dir, "p.prj"), a2l = Path.Combine(dir, "out.a2l");
            new GarraLix.Documents.XmlFileType(typeof(Project), null, "prj", "project").Save(project, prj);

            bool done = false;
            // GenerateA2l returns whether it succeeded, and no message box may appear.
            Assert.Empty(Answering(() => done = new CmdGenerator().GenerateA2l(LoadFileType.ELF, prj, projectNamesTheSymbolFile ? null : Data("dwarf4.elf"), a2l)));
            Assert.True(done);
            // Runs of whitespace collapse to one space, so the checks do not depend on how the
            // file is laid out.
            string text = System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(a2l), @"\s+", " ");
            Directory.Delete(dir, true);
            // type open: taken from the symbol; type set: kept; a member at its offset
            Assert.Contains("/begin MEASUREMENT m_gf \"\" FLOAT32_IEEE ID", text);
            Assert.Contains("ECU_ADDRESS 0x0804C010", text);
            // y is at grec's 0x0804C034 plus offset 4. Its UWORD type was set, so it is kept,
            // written with resolution and accuracy 0 and limits 0 and 65535.
            Assert.Contains("/begin MEASUREMENT m_y \"\" UWORD ID 0 0 0 65535 ECU_ADDRESS 0x0804C038", text);
            // The characteristic gets counter's address. Its open type is replaced, as the record
            // layout name written after the address shows.
            Assert.Contains("/begin CHARACTERISTIC c_counter \"\" VALUE 0x0804C054 __ULONG_S", text);
        }
    }
}
