/*
 * Drives the record layout, conversion method, verbal conversion table and project settings
 * dialogs through their private controls, read by field name through reflection, and checks the
 * model objects after OK or Cancel. Each test builds its objects, shows a dialog modelessly, or
 * modally in the record layout case, changes controls and presses OK through the static Answering
 * helper, which returns the message box texts shown. An empty list with an OK result means
 * accepted; a message with DialogResult.None means refused and left open with the objects
 * unchanged. The project settings test then runs the generator on the edited project and reads the
 * written file to check the settings arrive in it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;
using static ASAP2Generator.Tests.DwarfTests;

namespace ASAP2Generator.Tests
{
    /// <summary>
    /// The record layout, conversion method, verbal conversion table and project settings dialogs,
    /// shown and driven through their controls as the project window opens them.
    /// </summary>
    public class SettingsDialogTests
    {
        /// <summary>
        /// The only reserved word here, so typing "COMPU_METHOD" as a name must give the reserved
        /// word message.
        /// </summary>
        static readonly List<string> Reserved = new List<string> { "COMPU_METHOD" };

        /// <summary>
        /// xUnit builds a new instance for each test, so the static license type is set before
        /// every test, and Shown below doesn't set it.
        /// </summary>
        public SettingsDialogTests()
        {
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
        }

        /// <summary>
        /// Takes any owner, not only a form; finds only private instance fields of the runtime
        /// type, and throws if the name is absent.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static Control Edit(Form form, string name)
        {
            return Field<Control>(form, name);
        }

        /// <summary>Clicks OK and gives the texts of the message boxes it showed.</summary>
        static List<string> Ok(Form form)
        {
            return Answering(() => Field<SimpleButton>(form, "okButton").PerformClick(), form);
        }

        static T Shown<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        /// <summary>
        /// Shown modally as the project window does: a refused value keeps the dialog open (checked
        /// a while later, as Mono ends a modal loop late), OK then writes the name and entries back.
        /// </summary>
        [Fact]
        public void RecordLayoutDialogWritesItsNameAndEntries()
        {
            // The existing AXIS_PTS_X entry at position 2 shows as a checked box and "2" in the
            // position edit.
            RecordLayout layout = new RecordLayout { Name = "RL_OLD", AxisPointsX = new AxisPointsXyzRecordLayoutElement { Position = 2 } };
            bool openAfterRefusal = false;
            DialogResult result = DialogResult.None;
            // Ticks only while the modal loop pumps, which gives the late check of the refused
            // dialog.
            using (Timer later = new Timer { Interval = 100 })
            using (RecordLayoutPropertiesForm form = new RecordLayoutPropertiesForm(layout, "Record Layout Properties", new Dictionary<string, object>(), Reserved))
            {
                Assert.Equal("RL_OLD", Edit(form, "nameEdit").Text);
                Assert.True(Field<CheckEdit>(form, "axisPointsXCheck").Checked);
                Assert.Equal("2", Edit(form, "axisPositionEdit").Text);
                // Handlers run inside ShowDialog, so the first OK is pressed once the modal loop
                // has started.
                form.Shown += delegate
                {
                    Edit(form, "nameEdit").Text = "RL_SWORD";
                    Field<CheckEdit>(form, "functionValuesCheck").Checked = true;
                    // Position 0 is refused, since FNC_VALUES must be at least 1; this gives the
                    // single message expected below.
                    Edit(form, "fncPositionEdit").Text = "0";
                    Field<SimpleButton>(form, "okButton").PerformClick();
                    // Attached only after the refused OK, so the tick runs after the dialog had
                    // its chance to close.
                    later.Tick += delegate
                    {
                        later.Stop();
                        // Still visible here proves the refusal kept the modal dialog open.
                        openAfterRefusal = form.Visible;
                        Edit(form, "fncPositionEdit").Text = "1";
                        // The combos are set by index through the enum values, which assumes the
                        // items are listed in enum order.
                        Field<ComboBoxEdit>(form, "fncDataTypeEdit").SelectedIndex = (int)DataType.SWORD;
                        Field<ComboBoxEdit>(form, "fncIndexModeEdit").SelectedIndex = (int)IndexMode.COLUMN_DIR;
                        Field<ComboBoxEdit>(form, "fncAddressTypeEdit").SelectedIndex = (int)AddressType.DIRECT;
                        // Unchecking removes the entry, so AxisPointsX becomes null after OK.
                        Field<CheckEdit>(form, "axisPointsXCheck").Checked = false;
                        Field<SimpleButton>(form, "okButton").PerformClick();
                    };
                    later.Start();
                };
                // Answering wraps the whole ShowDialog, so it collects the one message of the
                // refused OK, while the second OK closes with OK.
                Assert.Equal(new[] { "The FNC_VALUES position must be a valid number of at least 1." }, Answering(() => result = form.ShowDialog(), form));
            }
            Assert.True(openAfterRefusal);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("RL_SWORD", layout.Name);
            // Only FNC_VALUES at position 1 remains in the summary once AXIS_PTS_X is unchecked.
            Assert.Equal("FNC_VALUES=1", layout.Summary);
            Assert.Equal(DataType.SWORD, layout.FunctionValues.DataType);
            Assert.Equal(IndexMode.COLUMN_DIR, layout.FunctionValues.IndexMode);
            Assert.Equal(AddressType.DIRECT, layout.FunctionValues.AddressType);
            Assert.Null(layout.AxisPointsX);
        }

        /// <summary>
        /// Several layouts: the names are listed and can't be edited; an entry only some have is
        /// left as it is, one checked for all is given to each.
        /// </summary>
        [Fact]
        public void RecordLayoutsEditedTogether()
        {
            RecordLayout[] layouts =
            {
                new RecordLayout { Name = "A", FunctionValues = new FunctionValuesRecordLayoutElement { DataType = DataType.UBYTE } },
                new RecordLayout { Name = "B" },
            };
            using (RecordLayoutPropertiesForm form = Shown(new RecordLayoutPropertiesForm(layouts, "Record Layout Properties", new Dictionary<string, object>(), Reserved)))
            {
                // Names are joined with ", " and locked, since several layouts can't share a name.
                Assert.Equal("A, B", Edit(form, "nameEdit").Text);
                Assert.False(Edit(form, "nameEdit").Enabled);
                // Only A has FNC_VALUES, so the box is indeterminate, and left so it keeps each
                // layout's own state.
                Assert.Equal(CheckState.Indeterminate, Field<CheckEdit>(form, "functionValuesCheck").CheckState);
                // Checking the box for all gives every layout an AXIS_PTS_X entry with the same
                // position and order.
                Field<CheckEdit>(form, "axisPointsXCheck").Checked = true;
                Edit(form, "axisPositionEdit").Text = "3";
                Field<ComboBoxEdit>(form, "axisIndexOrderEdit").SelectedIndex = (int)IndexOrder.INDEX_DECR;
                Assert.Empty(Ok(form));
            }
            Assert.Equal(new[] { "A", "B" }, layouts.Select(l => l.Name));
            // A keeps its FNC_VALUES entry and B still has none; both gain AXIS_PTS_X at position
            // 3.
            Assert.Equal(new[] { "FNC_VALUES=1, AXIS_PTS_X=3", "AXIS_PTS_X=3" }, layouts.Select(l => l.Summary));
            Assert.All(layouts, l => Assert.Equal(IndexOrder.INDEX_DECR, l.AxisPointsX.IndexOrder));
        }

        [Fact]
        public void ConversionMethodDialogWritesTheChangedMethod()
        {
            // A RAT_FUNC method with only B and F set; no format is given, so the dialog shows its
            // default "%0.6".
            ConversionMethod method = new ConversionMethod { Name = "CM", ConversionType = ConversionType.RAT_FUNC, CoefficientB = 1, CoefficientF = 1 };
            List<VerbalConversionTable> tables = new List<VerbalConversionTable> { new VerbalConversionTable("VT") };
            using (ConversionMethodPropertiesForm form = Shown(new ConversionMethodPropertiesForm(method, "Conversion Method Properties", tables, new Dictionary<string, object>(), Reserved)))
            {
                Assert.Equal("%0.6", Edit(form, "formatEdit").Text);
                Assert.Equal("1", Edit(form, "coefficientBEdit").Text);
                // The formula box is used only by FORM, so it is disabled for RAT_FUNC.
                Assert.False(Edit(form, "formulaEdit").Enabled);
                // Choosing FORM by index turns on the formula boxes and turns off the coefficients
                // and the table.
                Field<ComboBoxEdit>(form, "conversionTypeEdit").SelectedIndex = (int)ConversionType.FORM;
                Assert.True(Edit(form, "formulaEdit").Enabled);
                Assert.False(Edit(form, "coefficientBEdit").Enabled);
                Assert.False(Edit(form, "conversionTableEdit").Enabled);
                Edit(form, "longIdentifierEdit").Text = "speed";
                Edit(form, "formatEdit").Text = "%6.2";
                Edit(form, "unitEdit").Text = "km/h";
                Edit(form, "formulaEdit").Text = "x*36/10";
                Edit(form, "inverseFormulaEdit").Text = "y*10/36";
                Assert.Empty(Ok(form));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(ConversionType.FORM, method.ConversionType);
            // The name is unchanged because only the other boxes were typed.
            Assert.Equal(new[] { "CM", "speed", "%6.2", "km/h", "x*36/10", "y*10/36" },
                new[] { method.Name, method.LongIdentifier, method.Format, method.Unit, method.Formula, method.Formula_Inv });
        }

        /// <summary>
        /// Several methods: a value typed is given to all; a box left empty over differing values
        /// keeps each method's own, and is not validated.
        /// </summary>
        [Fact]
        public void ConversionMethodsEditedTogether()
        {
            ConversionMethod[] methods =
            {
                new ConversionMethod { Name = "A", ConversionType = ConversionType.RAT_FUNC, Unit = "m", CoefficientA = 1 },
                new ConversionMethod { Name = "B", ConversionType = ConversionType.RAT_FUNC, Unit = "s", CoefficientA = 2 },
            };
            using (ConversionMethodPropertiesForm form = Shown(new ConversionMethodPropertiesForm(methods, "Conversion Method Properties", new List<VerbalConversionTable>(), new Dictionary<string, object>(), Reserved)))
            {
                Assert.Equal("", Edit(form, "unitEdit").Text);
                // A blank box over differing values is left out of validation, so an empty
                // coefficient gives no number error.
                Assert.Equal("", Edit(form, "coefficientAEdit").Text);
                Assert.False(Edit(form, "nameEdit").Enabled);
                Edit(form, "formatEdit").Text = "%4.1";
                // Typed values are given to all methods, so both get format "%4.1" and B 0.5.
                Edit(form, "coefficientBEdit").Text = "0.5";
                Assert.Empty(Ok(form));
            }
            Assert.Equal(new[] { "A", "B" }, methods.Select(m => m.Name));
            Assert.Equal(new[] { "m", "s" }, methods.Select(m => m.Unit));
            Assert.Equal(new[] { 1.0, 2.0 }, methods.Select(m => m.CoefficientA));
            Assert.All(methods, m => Assert.Equal("%4.1", m.Format));
            Assert.All(methods, m => Assert.Equal(0.5, m.CoefficientB));
        }

        /// <summary>
        /// Each case lists the message first, then "control=text" edits; the last case gives two
        /// errors in one bulleted message.
        /// </summary>
        [Theory]
        [InlineData("The Name must be unique within the project.", "nameEdit=USED")]
        [InlineData("The Name must be an ASAP2 identifier.", "nameEdit=1CM")]
        [InlineData("The Name can not be an ASAP2 reserved word.", "nameEdit=COMPU_METHOD")]
        [InlineData("The Format must be in the format %[length].[layout].", "formatEdit=%6")]
        [InlineData("The Formula may only hold x, numbers and operators.", "formulaEdit=sin(x)")]
        [InlineData("Coefficient A must be a valid number.", "coefficientAEdit=1.5x")]
        [InlineData("Please correct the following errors:\n • The Name must be an ASAP2 identifier.\n • The Format must be in the format %[length].[layout].\n", "nameEdit=", "formatEdit=x")]
        public void ConversionMethodDialogRefusesBadValues(string message, params string[] edits)
        {
            ConversionMethod method = new ConversionMethod { Name = "CM", ConversionType = ConversionType.FORM, Formula = "x" };
            // "USED" is taken, so typing it as the name gives the uniqueness message.
            Dictionary<string, object> used = new Dictionary<string, object> { { "USED", null } };
            using (ConversionMethodPropertiesForm form = Shown(new ConversionMethodPropertiesForm(method, "Conversion Method Properties", new List<VerbalConversionTable>(), used, Reserved)))
            {
                // Split on '=' keeps an empty right side, so "nameEdit=" blanks the name box.
                foreach (string edit in edits)
                    Edit(form, edit.Split('=')[0]).Text = edit.Split('=')[1];
                // The unit is typed in every case, so the final null check proves a refused OK
                // writes nothing.
                Edit(form, "unitEdit").Text = "m";
                Assert.Equal(new[] { message }, Ok(form));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
            Assert.Equal("CM", method.Name);
            Assert.Null(method.Unit);
        }

        /// <summary>
        /// The grid is bound to a DataView, so rows are read and added through it rather than
        /// through the grid.
        /// </summary>
        static DataView Rows(Form form)
        {
            return (DataView)Field<GridControl>(form, "valuesGrid").DataSource;
        }

        static void AddRow(DataView rows, string input, string output)
        {
            // AddNew starts a pending row; EndEdit commits it so the dialog sees it as a real row.
            DataRowView row = rows.AddNew();
            row["Input"] = input;
            row["Output"] = output;
            row.EndEdit();
        }

        /// <summary>
        /// Rows are shown with a range as "low,high"; rows changed, removed and added are written
        /// back, single values and ranges.
        /// </summary>
        [Fact]
        public void VerbalTableDialogEditsItsRows()
        {
            // One single value and one range, 3 to 4, which shows as "3,4".
            VerbalConversionTable table = new VerbalConversionTable("VT") { DefaultValue = "?" };
            table.Values.Add(new VerbalConversionTableValue(0, "Off"));
            table.Values.Add(new VerbalConversionTableValue(3, 4, "Gone"));
            using (VerbalConversionTableForm form = Shown(new VerbalConversionTableForm(table, "Verbal Conversion Table Properties", new Dictionary<string, object>(), Reserved)))
            {
                DataView rows = Rows(form);
                Assert.Equal(new[] { "0", "3,4" }, rows.Cast<DataRowView>().Select(r => (string)r["Input"]));
                Assert.Equal("?", Edit(form, "defaultValueEdit").Text);
                rows[0]["Output"] = "Aus";
                GridControl grid = Field<GridControl>(form, "valuesGrid");
                grid.ClearSelection();
                // Selecting row 1 makes the remove button delete the range row.
                grid.Rows[1].Selected = true;
                Field<SimpleButton>(form, "removeRowButton").PerformClick();
                AddRow(rows, "1", "On");
                // Spaces around the numbers are allowed; the row is written as the range [2,5].
                AddRow(rows, " 2 , 5 ", "Mid");
                Edit(form, "longIdentifierEdit").Text = "switch";
                Assert.Empty(Ok(form));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("switch", table.LongIdentifier);
            // Rows are written in input order with the default last: 0, 1, then the range 2 to 5.
            Assert.Equal("0=Aus, 1=On, [2,5]=Mid, default=?", table.ValuesAbstract);
        }

        /// <summary>
        /// Tables with differing rows show none and keep their own; the same rows are shown and
        /// given to each.
        /// </summary>
        [Fact]
        public void VerbalTablesEditedTogether()
        {
            VerbalConversionTable[] tables = { new VerbalConversionTable("A"), new VerbalConversionTable("B") };
            tables[0].Values.Add(new VerbalConversionTableValue(0, "Off"));
            tables[1].Values.Add(new VerbalConversionTableValue(1, "On"));
            using (VerbalConversionTableForm form = Shown(new VerbalConversionTableForm(tables, "Verbal Conversion Table Properties", new Dictionary<string, object>(), Reserved)))
            {
                // The two tables' rows differ, so the grid is empty, and OK leaves each table's
                // rows as they were.
                Assert.Empty(Rows(form));
                Edit(form, "longIdentifierEdit").Text = "state";
                Assert.Empty(Ok(form));
            }
            Assert.Equal(new[] { "0=Off", "1=On" }, tables.Select(t => t.ValuesAbstract));
            Assert.All(tables, t => Assert.Equal("state", t.LongIdentifier));

            // Now both tables hold the same single row, so the next dialog shows it.
            tables[1].Values[0] = new VerbalConversionTableValue(0, "Off");
            using (VerbalConversionTableForm form = Shown(new VerbalConversionTableForm(tables, "Verbal Conversion Table Properties", new Dictionary<string, object>(), Reserved)))
            {
                // A row added over identical rows is given to every table.
                AddRow(Rows(form), "1,9", "On");
                Assert.Empty(Ok(form));
            }
            Assert.All(tables, t => Assert.Equal("0=Off, [1,9]=On", t.ValuesAbstract));
        }

        /// <summary>
        /// A number gives low and high equal; a range needs low not above high, so "5,2" fails, as
        /// do a dash, a missing or third number, and empty input.
        /// </summary>
        [Theory]
        [InlineData("5", true, 5, 5)]
        [InlineData(" -3 , 4 ", true, -3, 4)]
        [InlineData("7,7", true, 7, 7)]
        [InlineData("5,2", false, 0, 0)]
        [InlineData("1-2", false, 0, 0)]
        [InlineData("1,", false, 0, 0)]
        [InlineData("1,2,3", false, 0, 0)]
        [InlineData("", false, 0, 0)]
        public void TableInputIsANumberOrARange(string input, bool valid, int low, int high)
        {
            int in1, in2;
            // Static, so it is called without a dialog; the out values are only checked when it
            // returns true.
            Assert.Equal(valid, VerbalConversionTableForm.GenInputPair(input, out in1, out in2));
            if (valid) Assert.Equal(new[] { low, high }, new[] { in1, in2 });
        }

        /// <summary>
        /// Each case lists "input|output" rows and then the expected message; a numerical table
        /// also needs numeric outputs.
        /// </summary>
        [Theory]
        [InlineData(false, "|A", "The Input Values Can't  Be Empty.")]
        [InlineData(false, "1-2|A", "Wrong Format for The Input Value '1-2'.")]
        [InlineData(false, "1|", "The Output Values Can't  Be Empty.")]
        [InlineData(false, "1|A", "1|B", "There Are More Than One Input value '1'.")]
        [InlineData(false, "1,5|A", "4,8|B", "The Input Values '4,8' overlapped with other values.")]
        [InlineData(true, "1|abc", "The Output Values Must be an Numerical when the conversion type is not TAB_VERB.")]
        public void VerbalTableDialogRefusesBadRows(bool numerical, params string[] rowsAndMessage)
        {
            VerbalConversionTable table = new VerbalConversionTable("VT");
            using (VerbalConversionTableForm form = Shown(new VerbalConversionTableForm(table, "Create New Conversion Table", new Dictionary<string, object>(), Reserved)))
            {
                // Set before OK; the check after the form shows a refused OK writes no Numerical
                // flag either.
                Field<CheckEdit>(form, "numericalCheck").Checked = numerical;
                // Every element but the last is a row; the last is the expected message.
                foreach (string row in rowsAndMessage.Take(rowsAndMessage.Length - 1))
                    AddRow(Rows(form), row.Split('|')[0], row.Split('|')[1]);
                Assert.Equal(new[] { rowsAndMessage.Last() }, Ok(form));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
            // Even the refused numerical case leaves Numerical false and the table empty.
            Assert.Empty(table.Values);
            Assert.False(table.Numerical);
        }

        /// <summary>
        /// Job 24: the settings chosen, XCP with its DLL and the events changed, removed and added,
        /// are what the generator writes; the CCP key stays in its own store.
        /// </summary>
        [Fact]
        public void ProjectSettingsGoIntoTheA2l()
        {
            // A CCP key file is set, so the test can check it survives the switch to XCP.
            Project project = new Project { CalSecurity = "cal.key" };
            project.Events.Add(new Event { EventName = "old" });
            project.Events.Add(new Event { EventName = "gone" });
            using (ProjectSettingForm form = Shown(new ProjectSettingForm(project, Reserved, project.Events)))
            {
                // A new project's name shows as "Project_1".
                Assert.Equal("Project_1", Edit(form, "nameEdit").Text);
                Assert.Equal("cal.key", Edit(form, "calSecurityEdit").Text);
                Edit(form, "nameEdit").Text = "P2";
                Edit(form, "moduleNameEdit").Text = "ECU";
                // Choosing XCP shows the security box blank, since XCP keeps its seed and key DLL
                // in a separate property.
                Field<ComboBoxEdit>(form, "protocolEdit").SelectedIndex = (int)Project.CALIBRATION_PROTOCOL.XCP;
                Assert.Equal("", Edit(form, "calSecurityEdit").Text);
                Edit(form, "calSecurityEdit").Text = "seed.dll";
                Edit(form, "dtoEdit").Text = "0x7E8";
                Edit(form, "globalOffsetEdit").Text = "0x100";
                // The grid edits a BindingList; rows changed here are written to the project only
                // on OK.
                BindingList<Event> events = (BindingList<Event>)Field<GridControl>(form, "eventsGrid").DataSource;
                events[0].EventName = "10ms";
                events[0].ShortName = "e10";
                GridControl grid = Field<GridControl>(form, "eventsGrid");
                // Column 3 of row 0 is set to "10", which the generated event shows as 0x0A.
                grid[3, 0].Value = "10";
                grid.ClearSelection();
                // Selecting row 1 makes the remove button delete the "gone" event.
                grid.Rows[1].Selected = true;
                Field<SimpleButton>(form, "removeEventButton").PerformClick();
                events.Add(new Event { EventName = "100ms", EventNumber = 1, Period = 100 });
                Assert.Empty(Ok(form));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // Both values stay: cal.key in CalSecurity and seed.dll in SecurityDll.
            Assert.Equal(new[] { "cal.key", "seed.dll" }, new[] { project.CalSecurity, project.SecurityDll });
            Assert.Equal(0x100, project.GlobalOffsetAddress);

            // Written to a temporary file and read back as trimmed lines, so indentation doesn't
            // matter to the asserts.
            string a2l = Path.GetTempFileName();
            using (Asap2Generator generator = new Asap2Generator(a2l))
                generator.Generate(project);
            string[] lines = File.ReadAllLines(a2l).Select(l => l.Trim()).ToArray();
            File.Delete(a2l);
            Assert.Contains("/begin PROJECT P2 \"\"", lines);
            Assert.Contains("/begin MODULE ECU \"\"", lines);
            Assert.Contains("/begin IF_DATA XCP", lines);
            Assert.Contains("SEED_AND_KEY_EXTERNAL_FUNCTION \"seed.dll\"", lines);
            // The DTO typed as 0x7E8 is written as eight hex digits.
            Assert.Contains("0x000007E8", lines);
            Assert.Contains("0x0002", lines);
            // Finds the first event block; the six lines after it are the fields of the edited
            // "10ms" event in order.
            int first = Array.IndexOf(lines, "/begin EVENT");
            Assert.Equal(new[] { "\"10ms\"", "\"e10\"", "0x0000", "DAQ", "0xFF", "0x0A" }, lines.Skip(first + 1).Take(6));
            // The added event comes after the first block, at least ten lines past its start.
            Assert.Contains("\"100ms\"", lines.Skip(first + 10));
        }

        [Fact]
        public void ProjectSettingsCancelledKeepTheEvents()
        {
            Project project = new Project();
            Event kept = new Event { EventName = "10ms" };
            project.Events.Add(kept);
            using (ProjectSettingForm form = Shown(new ProjectSettingForm(project, Reserved, project.Events)))
            {
                // The grid's list is edited and added to, then Cancel is pressed.
                BindingList<Event> events = (BindingList<Event>)Field<GridControl>(form, "eventsGrid").DataSource;
                events[0].EventName = "changed";
                events.Add(new Event());
                Edit(form, "nameEdit").Text = "P2";
                Field<SimpleButton>(form, "cancelButton").PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
            Assert.Equal("Project_1", project.Name);
            // The same single Event instance is kept, still named "10ms", so the grid worked on
            // copies and Cancel wrote nothing back.
            Assert.Equal(new[] { kept }, project.Events);
            Assert.Equal("10ms", kept.EventName);
        }

        [Theory]
        [InlineData("croEdit", "0x1FFFFFFFF", "The CRO must be a valid number.")]
        [InlineData("defaultFormatEdit", "%d", "The Default format, if specified, must be in the format %[length].[layout].")]
        public void ProjectSettingsRefuseBadValues(string edit, string text, string message)
        {
            Project project = new Project();
            using (ProjectSettingForm form = Shown(new ProjectSettingForm(project, Reserved, project.Events)))
            {
                Edit(form, edit).Text = text;
                // The name is changed as well, so the final check proves the refused OK wrote
                // nothing.
                Edit(form, "nameEdit").Text = "P2";
                Assert.Equal(new[] { message }, Ok(form));
            }
            Assert.Equal("Project_1", project.Name);
        }
    }
}
