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
        internal static string Data(string file, [CallerFilePath] string source = "")
        {
            return Path.Combine(Path.GetDirectoryName(source), "Data", file);
        }

        /// <summary>
        /// Runs action with a window open (MapFileParser names Application.OpenForms[0] as the
        /// boxes' owner) and closes each message box it shows; returns the boxes' texts.
        /// </summary>
        internal static List<string> Answering(Action action)
        {
            List<string> texts = new List<string>();
            using (Form owner = new Form())
            using (Timer timer = new Timer())
            {
                owner.Show();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != owner).ToList())
                    {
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
            Assert.Empty(Answering(() => modules = new MapFileParser().Parse(Data(file), type, out enumTypes, out enumNames)));

            Assert.Equal(new[] { "mod1.c", "mod2.c" }, modules.Keys.OrderBy(k => k));
            Dictionary<string, Variable> vars = modules.Values.SelectMany(m => m.Variables.Values).ToDictionary(v => v.Name);
            Assert.Equal(0x804c054, vars["counter"].Address);
            Assert.Equal("mod2.c", vars["counter"].Module.Name);
            var expected = new Dictionary<string, int> { { "gu8", 0x804c000 }, { "vcl", 0x804c004 }, { "gs8", 0x804c008 }, { "gstate", 0x804c00c },
                { "gf", 0x804c010 }, { "arr", 0x804c014 }, { "mat", 0x804c01c }, { "grec", 0x804c034 }, { "gun", 0x804c048 }, { "other", 0x804c04c } };
            foreach (var pair in expected) Assert.Equal(pair.Value, vars[pair.Key].Address);

            // base types, typedef, const volatile
            Assert.Equal("u8", vars["gu8"].Type.Name);
            var u8 = (SimpleType)Under(vars["gu8"].Type);
            Assert.True(u8.Size == 8 && !u8.Signed && u8.Format == Format.Integer);
            Assert.True(((SimpleType)Under(vars["gs8"].Type)).Signed);
            Assert.Equal(Format.FloatingPoint, ((SimpleType)Under(vars["gf"].Type)).Format);
            var vcl = (SimpleType)Under(vars["vcl"].Type);
            Assert.True(vcl.Size == 32 && vcl.Signed);

            // arrays
            var arr = (CArray)Under(vars["arr"].Type);
            Assert.Equal(3, arr.HighBound);
            Assert.Equal(16, ((SimpleType)Under(arr.ComponentType)).Size);
            var mat = (CArray)Under(vars["mat"].Type);
            Assert.Equal(1, mat.HighBound);
            Assert.Equal(2, ((CArray)mat.ComponentType).HighBound);
            // mod2.c's references count from its own compile unit
            Assert.Equal(2, ((Aggregate)Under(((CArray)Under(vars["other"].Type)).ComponentType)).FindMember("w").Offset);

            // structs, unions, bit fields
            var rec = (Aggregate)Under(vars["grec"].Type);
            Assert.Equal(AggregateType.Struct, rec.AggregateType);
            Assert.Equal(20, rec.Size);
            Assert.Equal(new[] { 0, 4, 64, 67, 12 }, rec.Members.Select(m => m.Offset));
            Assert.Equal(5, ((BitField)rec.FindMember("f2").Type).Size);
            var un = (Aggregate)Under(vars["gun"].Type);
            Assert.True(un.AggregateType == AggregateType.Union && un.Size == 4);
            Assert.Equal(new[] { 0, 0 }, un.Members.Select(m => m.Offset));

            // enums
            var state = (Enumeration)Under(vars["gstate"].Type);
            Assert.Equal(new[] { "OFF=0", "ON=5", "ERR=-2" }, state.Constants.Select(c => c.Name + "=" + c.Value));
            Assert.Equal(new[] { "state_t" }, enumNames);
            Assert.Same(state, enumTypes["state_t"]);

            // the symbol tree: members at their offsets, array elements by word length
            var tree = modules["mod1.c"].TreeVariables.Values.ToDictionary(v => v.Name);
            Variable f2 = tree["grec"].childVariables.Single(v => v.Name == "f2");
            Assert.True(f2.Address == 0x804c034 + 8 && f2.AddressStartBit == 3 && f2.BitSize == 5);
            Assert.Equal(0x804c034 + 12, tree["grec"].childVariables.Single(v => v.Name == "d").Address);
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
            Assert.Equal(new[] { answer }, Answering(() => modules = new MapFileParser().Parse(Data(file), type, out enumTypes, out enumNames)));
            Assert.Null(modules);
        }
    }
}
