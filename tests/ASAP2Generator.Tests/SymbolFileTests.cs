using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ASAP2Generator;
using ASAP2Generator.Ieee695;
using Xunit;
using Type = ASAP2Generator.Ieee695.Type;
using Module = ASAP2Generator.Ieee695.Module;

namespace ASAP2Generator.Tests
{
    /// <summary>
    /// Symbol files written by hand from the record layouts the parsers read. The parsers keep
    /// static state (MapFileParser.WordLength, FileTypeUpdate.UpdateMode), so these run in one
    /// collection.
    /// </summary>
    [Collection("Symbol files")]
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
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// Runs the action with an open owner window, closes each message box it shows and returns
        /// their captions and texts ("caption: text").
        /// </summary>
        static List<string> AnswerBoxes(Action action)
        {
            List<string> boxes = new List<string>();
            using (Form owner = new Form())
            using (Timer timer = new Timer { Interval = 20 })
            {
                owner.Show();
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        boxes.Add(box.Text + ": " + (text == null ? "" : text.GetValue(box)));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return boxes;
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
        internal static byte[] Ieee695File()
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

        [Fact]
        public void Ieee695FileGivesModulesVariablesAndTypes()
        {
            List<string> enumNames = null;
            Dictionary<string, Module> modules = null;
            Assert.Empty(AnswerBoxes(() => modules = Parse(Write(Ieee695File(), ".695"), LoadFileType.IEEE695, out enumNames)));
            Module main = modules["main"];
            Assert.Equal(0x1000, Tree(main, "speed").Address);
            Assert.Equal(16, ((SimpleType)Tree(main, "speed").Type).Size);
            Assert.True(((SimpleType)Tree(main, "gain").Type).Signed);
            Variable y = Tree(main, "cfg").childVariables[1];
            Assert.Equal("pt", Tree(main, "cfg").Type.Name);
            Assert.Equal(0x1012, y.Address);
            Assert.Equal(0x1023, Tree(main, "tab").childVariables[3].Address);
            Assert.Equal("mode {enum mode_t}", Tree(main, "mode").AliasName);
            Assert.Equal(0x1030, Tree(main, "mode").Address);
            Assert.Equal(new[] { "mode_t" }, enumNames);
        }

        [Fact]
        public void MalformedIeee695FileMeetsTheErrorAnswer()
        {
            List<string> enumNames;
            Dictionary<string, Module> modules = new Dictionary<string, Module>();
            List<string> boxes = AnswerBoxes(() => modules = Parse(Write(B(0xE0, "68000", "main", 0xE3), ".695"), LoadFileType.IEEE695, out enumNames));
            Assert.Null(modules);
            Assert.Equal(new[] { "Error: Unsupported command (3) at offset 0000000C" }, boxes);
        }
    }
}
