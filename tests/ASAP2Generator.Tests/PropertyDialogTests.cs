/*
 * Drives the measurement, characteristic and axis points property dialogs through their private
 * controls, found by field name through reflection, and checks what OK writes back to the edited
 * items. Each test builds its items and a dialog from the shared static lists, shows it
 * modelessly, sets texts or selections, and presses OK through the static Answering helper, which
 * returns the texts of the message boxes shown. An empty list plus an OK result means the values
 * passed, while a message list with DialogResult.None means the dialog refused them and stayed
 * open. Interface data editing runs a timer that answers the modal editor the dialog opens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using static ASAP2Generator.Tests.DwarfTests;

namespace ASAP2Generator.Tests
{
    /// <summary>The measurement, characteristic and axis points dialogs, shown and driven as the user would.</summary>
    public class PropertyDialogTests
    {
        /// <summary>
        /// Conversion methods offered in the conversion combos; "HALF" is the one the tests switch
        /// to.
        /// </summary>
        static readonly List<ConversionMethod> methods = new List<ConversionMethod> { new ConversionMethod { Name = "ID" }, new ConversionMethod { Name = "HALF" } };
        /// <summary>
        /// Only the second layout has an axis points X entry, and the axis points dialog lists only
        /// that one as a deposit, as its test checks.
        /// </summary>
        static readonly List<RecordLayout> layouts = new List<RecordLayout>
        {
            new RecordLayout { Name = "__UWORD_S", FunctionValues = new FunctionValuesRecordLayoutElement() },
            new RecordLayout { Name = "SSV__UWORD_S", AxisPointsX = new AxisPointsXyzRecordLayoutElement() },
        };
        /// <summary>
        /// Offers "rpm" as the input quantity for axis points and characteristic axes.
        /// </summary>
        static readonly List<Measurement> measurements = new List<Measurement> { new Measurement("rpm", "rpm", DataType.UWORD) };
        /// <summary>
        /// Offers "rpm_axis" as the reference a COM_AXIS Y axis can point to.
        /// </summary>
        static readonly List<AxisPoints> axes = new List<AxisPoints> { new AxisPoints { Name = "rpm_axis" } };
        /// <summary>
        /// "FORMAT" is in this list, so the theory that types it as a name expects the reserved
        /// word message.
        /// </summary>
        static readonly List<string> reserved = new List<string> { "MEASUREMENT", "FORMAT" };
        /// <summary>
        /// Interface identifiers the IF_DATA editor offers; picking index 1 selects "XCP".
        /// </summary>
        static readonly List<InterfaceData> history = new List<InterfaceData> { new InterfaceData("CCP", "ccp"), new InterfaceData("XCP", "xcp") };
        /// <summary>
        /// Global offset handed to every dialog, which adds it into the shown addresses, for
        /// example 0xF00 + 0x100 + 0x10 = 0x1010.
        /// </summary>
        const int globalOffset = 0x100;

        /// <summary>
        /// A new dictionary per dialog, so one test's names never leak into another; only "used"
        /// counts as taken, which the uniqueness theory relies on.
        /// </summary>
        static Dictionary<string, object> UsedNames()
        {
            return new Dictionary<string, object> { { "used", null } };
        }

        /// <summary>
        /// Reads a private instance field by name from the form's runtime type; a wrong name makes
        /// GetField return null and the GetValue call then throws.
        /// </summary>
        static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// A WinForms ComboBox holding the text is selected by index so its selection change logic
        /// runs; any other control, or a text the combo lacks, just gets its Text set.
        /// </summary>
        static void Set(Form form, string control, string text)
        {
            ComboBox combo = Field<Control>(form, control) as ComboBox;
            if (combo != null && combo.Items.Contains(text)) combo.SelectedIndex = combo.Items.IndexOf(text);
            else Field<Control>(form, control).Text = text;
        }

        /// <summary>
        /// Reads the control's Text exactly as shown, with hex padding and list separators
        /// included.
        /// </summary>
        static string Get(Form form, string control)
        {
            return Field<Control>(form, control).Text;
        }

        /// <summary>
        /// The license type is static, so it is set again before each dialog is shown; Show is
        /// modeless, so the test keeps driving the form on its own thread.
        /// </summary>
        static T Shown<T>(T form) where T : Form
        {
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
            form.Show();
            return form;
        }

        /// <summary>
        /// Takes one item or several, since the dialog edits several measurements together.
        /// </summary>
        static MeasurementPropertiesForm MeasurementDialog(params Measurement[] items)
        {
            return Shown(new MeasurementPropertiesForm(items, "Measurement Properties", methods, UsedNames(), reserved, globalOffset, history));
        }

        /// <summary>
        /// Uses the same shared lists for every characteristic dialog, so combo contents are the
        /// same in each test.
        /// </summary>
        static CharacteristicPropertiesForm CharacteristicDialog(params Characteristic[] items)
        {
            return Shown(new CharacteristicPropertiesForm(items, "Characteristic Properties", layouts, methods, measurements, axes, UsedNames(), reserved, globalOffset, history));
        }

        /// <summary>Presses OK and returns the messages it shows.</summary>
        static List<string> Ok(Form form)
        {
            return Answering(() => Field<SimpleButton>(form, "okButton").PerformClick(), form);
        }

        static Measurement NewMeasurement(string name)
        {
            // Base 0xF00 and individual offset 0x10 with the 0x100 global offset give the address
            // 0x1010 that the dialog shows; UBYTE gives limits 0 to 255.
            return new Measurement(name, name, DataType.UBYTE, 0xF00, 0x10, globalOffset) { Conversion = "ID", Accuracy = 0.5, LongIdentifier = "speed", BitMask = 0xFF };
        }

        [Fact]
        public void MeasurementDialogShowsItsItemAndOkWritesItBack()
        {
            Measurement item = NewMeasurement("m1");
            using (MeasurementPropertiesForm form = MeasurementDialog(item))
            {
                Assert.Equal("Measurement Properties", form.Text);
                // Address shown as eight hex digits, 0xF00 + 0x100 + 0x10 = 0x00001010; the format
                // "%0.15" is what an item without its own format shows.
                Assert.Equal(new[] { "m1", "speed", "UBYTE", "ID", "0x00001010", "0", "255", "0.5", "0x000000FF", "%0.15" },
                    new[] { "nameEdit", "longIdentifierEdit", "dataTypeEdit", "conversionEdit", "addressEdit", "lowerLimitEdit", "upperLimitEdit", "accuracyEdit", "bitMaskEdit", "formatEdit" }.Select(c => Get(form, c)));
                // Renaming only works on a single item, since several items show a disabled name
                // box.
                Set(form, "nameEdit", "m2");
                Set(form, "dataTypeEdit", "UWORD");
                Set(form, "upperLimitEdit", "1000");
                Set(form, "conversionEdit", "HALF");
                // The new address is taken as the full address, and the base and individual
                // offsets are worked back from it, as the last two asserts show.
                Set(form, "addressEdit", "0x2000");
                Set(form, "resolutionEdit", "2");
                Set(form, "bitMaskEdit", "0xFF00");
                Set(form, "formatEdit", "%6.1");
                // No message and an OK result mean every changed field passed validation.
                Assert.Empty(Ok(form));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // Checked after the form is disposed, so these prove OK wrote to the caller's item and
            // not to a copy.
            Assert.Equal("m2", item.Name);
            Assert.Equal(DataType.UWORD, item.DataType);
            Assert.Equal(1000, item.UpperLimit);
            Assert.Equal("HALF", item.Conversion);
            Assert.Equal(2, item.Resolution);
            Assert.Equal(0xFF00, item.BitMask);
            Assert.Equal("%6.1", item.Format);
            // Building the project puts the item at base + global offset + individual offset.
            Assert.Equal(0x2000, item.Address);
            Assert.Equal(0x2000, item.BaseAddress + globalOffset + item.IndividualOffsetAddress);
        }

        [Fact]
        public void SeveralMeasurementsTakeTheSharedValuesAndKeepTheirOwn()
        {
            // The two items differ only in accuracy, so that is the box shown blank.
            Measurement first = NewMeasurement("m1"), second = NewMeasurement("m2");
            second.Accuracy = 1.5;
            using (MeasurementPropertiesForm form = MeasurementDialog(first, second))
            {
                // Names are joined with ", " and the box is disabled, so several items can't be
                // renamed together.
                Assert.Equal("m1, m2", Get(form, "nameEdit"));
                Assert.False(Field<Control>(form, "nameEdit").Enabled);
                Assert.False(Field<Control>(form, "interfaceDataPanel").Enabled);
                // Blank because 0.5 and 1.5 differ; a box left blank is not written, so each item
                // keeps its own accuracy.
                Assert.Equal("", Get(form, "accuracyEdit"));
                // Only the typed long identifier and upper limit are given to both items.
                Set(form, "longIdentifierEdit", "engine speed");
                Set(form, "upperLimitEdit", "100");
                Assert.Empty(Ok(form));
            }
            Assert.Equal(new[] { "m1", "m2" }, new[] { first.Name, second.Name });
            Assert.Equal(new[] { "engine speed", "engine speed" }, new[] { first.LongIdentifier, second.LongIdentifier });
            Assert.Equal(new[] { 100.0, 100.0 }, new[] { first.UpperLimit, second.UpperLimit });
            Assert.Equal(new[] { 0.5, 1.5 }, new[] { first.Accuracy, second.Accuracy });
        }

        /// <summary>
        /// SBYTE with the unchanged upper limit of 255 fails as well, because 255 is outside the
        /// SBYTE range.
        /// </summary>
        [Theory]
        [InlineData("nameEdit", "used", "The Name must be unique within the project.")]
        [InlineData("nameEdit", "2nd", "The Name must be an ASAP2 identifier.")]
        [InlineData("nameEdit", "FORMAT", "The Name can not be an ASAP2 reserved word.")]
        [InlineData("formatEdit", "6.1", "The Format, if specified, must be in the format %[length].[layout].")]
        [InlineData("upperLimitEdit", "256", "The Upper limit must be a number within the range of the data type.")]
        [InlineData("dataTypeEdit", "SBYTE", "The Upper limit must be a number within the range of the data type.")]
        public void MeasurementDialogRefusesABadValueAndStaysOpen(string control, string text, string message)
        {
            // A single bad value gives a single plain message rather than the bulleted list.
            Measurement item = NewMeasurement("m1");
            using (MeasurementPropertiesForm form = MeasurementDialog(item))
            {
                Set(form, control, text);
                Assert.Equal(new[] { message }, Ok(form));
                // DialogResult stays None and the form stays visible, so the user can correct the
                // value.
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(form.Visible);
            }
            // The name, type and format are checked to stay unchanged, since a refused OK must
            // write nothing back.
            Assert.Equal("m1", item.Name);
            Assert.Equal(DataType.UBYTE, item.DataType);
            Assert.Equal("%0.15", item.Format);
        }

        /// <summary>Printed with 15 digits a float's range lies just outside it; the shown limits still pass.</summary>
        [Fact]
        public void FullFloatLimitsPassAndSeveralErrorsShowTogether()
        {
            // FLOAT32_IEEE with no limits given, so the shown limits are the full float range.
            Measurement item = new Measurement("f", "f", DataType.FLOAT32_IEEE) { Conversion = "ID" };
            using (MeasurementPropertiesForm form = MeasurementDialog(item))
            {
                Set(form, "lowerLimitEdit", "x");
                Set(form, "formatEdit", "%");
                // Two errors are joined into one message with a heading and one bullet line each,
                // format first and then the lower limit.
                Assert.Equal(new[] { "Please correct the following errors:\n • The Format, if specified, must be in the format %[length].[layout].\n • The Lower limit must be a number within the range of the data type.\n" }, Ok(form));
                // The double value of float.MinValue is printed in the current culture, like the
                // dialog's own limit text.
                Set(form, "lowerLimitEdit", ((double)float.MinValue).ToString());
                // An empty format passes, since the format is only checked when given.
                Set(form, "formatEdit", "");
                Assert.Empty(Ok(form));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        /// <summary>Runs action while a timer fills in the IF_DATA editor that it opens and presses OK.</summary>
        static void EditingInterfaceData(Action action, int pick, string content)
        {
            // A Windows Forms timer ticks only while a message loop is pumping, which the editor's
            // modal loop does while the action is still running.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // Until the editor is open, the tick returns and tries again 50 ms later.
                    InterfaceDataForm editor = Application.OpenForms.OfType<InterfaceDataForm>().FirstOrDefault();
                    if (editor == null) return;
                    // Stopped first, so a later tick never answers a second editor.
                    timer.Stop();
                    // A negative pick leaves the identifier as it is, which is how an existing
                    // entry is edited.
                    if (pick >= 0) Field<ComboBoxEdit>(editor, "interfaceIdentifierEdit").SelectedIndex = pick;
                    Field<MemoEdit>(editor, "interfaceContentMemo").Text = content;
                    // Pressing the editor's OK closes it, which ends its modal loop and lets the
                    // action return.
                    Field<SimpleButton>(editor, "okButton").PerformClick();
                };
                timer.Start();
                // Runs the click that opens the editor; it returns only after the timer has
                // answered it.
                action();
            }
        }

        /// <summary>The IF_DATA list is edited on a copy: Cancel leaves the item's own, OK writes it.</summary>
        [Fact]
        public void InterfaceDataIsAddedEditedAndRemovedThroughItsEditor()
        {
            // Each pass starts from the single "CCP" entry, so a cancelled pass must leave it in
            // place.
            Measurement item = NewMeasurement("m1");
            item.InterfaceDatas.Add(new InterfaceData("CCP", "old"));
            for (int pass = 0; pass < 2; pass++)
            {
                using (MeasurementPropertiesForm form = MeasurementDialog(item))
                {
                    ListBox list = Field<ListBox>(form, "interfaceDataList");
                    // The list shows identifiers only.
                    Assert.Equal(new object[] { "CCP" }, list.Items.Cast<object>());
                    // Adding picks index 1 of the history, which gives "XCP" with content "new
                    // xcp" at position 1.
                    EditingInterfaceData(() => Field<SimpleButton>(form, "addInterfaceDataButton").PerformClick(), 1, "new xcp");
                    list.SelectedIndex = 1;
                    // Edits the selected XCP entry, keeping its identifier and replacing its
                    // content.
                    EditingInterfaceData(() => Field<SimpleButton>(form, "editInterfaceDataButton").PerformClick(), -1, "edited xcp");
                    list.SelectedIndex = 0;
                    // Removes the selected CCP entry at index 0, which leaves only XCP.
                    Field<SimpleButton>(form, "removeInterfaceDataButton").PerformClick();
                    Assert.Equal(new object[] { "XCP" }, list.Items.Cast<object>());
                    if (pass == 0)
                    {
                        Field<SimpleButton>(form, "cancelButton").PerformClick();
                        Assert.Equal(DialogResult.Cancel, form.DialogResult);
                        // After Cancel the item still holds its original CCP entry, so the second
                        // pass sees it again.
                        Assert.Equal("CCP", item.InterfaceDatas.Single().Identifier);
                    }
                    else Assert.Empty(Ok(form));
                }
            }
            // Only the OK of the second pass writes the list, leaving one XCP entry with the
            // edited content.
            Assert.Equal("XCP", item.InterfaceDatas.Single().Identifier);
            Assert.Equal("edited xcp", item.InterfaceDatas.Single().Content);
        }

        [Fact]
        public void AxisPointsDialogShowsItsItemAndOkWritesItBack()
        {
            // Manual axis points with base 0x400 and individual offset 0 are shown at 0x400 +
            // 0x100 = 0x500; UWORD gives the extended upper limit 65535.
            AxisPoints item = new AxisPoints("ax", "ax", DataType.UWORD, 8, 0x400, 0, globalOffset) { ManualFlag = true, Conversion = "ID" };
            using (AxisPointsPropertiesForm form = Shown(new AxisPointsPropertiesForm(item, "Create New Axis", measurements, layouts, methods, UsedNames(), reserved, globalOffset, history)))
            {
                Assert.Equal(new[] { "ax", "8", "65535", "0x00000500" }, new[] { "nameEdit", "maxAxisPointsEdit", "extendedUpperLimitEdit", "addressEdit" }.Select(c => Get(form, c)));
                // Only layouts with an axis points X entry can be the deposit of an axis points
                // item.
                Assert.Equal(new object[] { "SSV__UWORD_S" }, Field<ComboBoxEdit>(form, "depositEdit").Items.Cast<object>());
                Set(form, "inputQuantityEdit", "rpm");
                Set(form, "depositEdit", "SSV__UWORD_S");
                Set(form, "maxAxisPointsEdit", "12");
                Set(form, "maxDiffEdit", "0.25");
                Set(form, "extendedUpperLimitEdit", "60000");
                Set(form, "calibrationAccessEdit", "CALIBRATION");
                // The address is written as given; the assert below shows no individual offset is
                // worked out for a manual item.
                Set(form, "addressEdit", "0x600");
                Assert.Empty(Ok(form));
            }
            // Integers, doubles and strings are compared as boxed objects, so their types must
            // match too: 12 is an int, 0.25 and 60000.0 are doubles.
            Assert.Equal(new object[] { "rpm", "SSV__UWORD_S", 12, 0.25, 60000.0, "CALIBRATION", 0x600 },
                new object[] { item.InputQuantity, item.Deposit, item.MaxAxisPoints, item.MaxDiff, item.ExtendedUpperLimit, item.CalibrationAccess, item.Address });
            // A manual item keeps the address it is given, with no offsets recomputed.
            Assert.Equal(0, item.IndividualOffsetAddress);
        }

        static Characteristic Map(string name)
        {
            // A UWORD map with 8 X and 4 Y points; the constructor gives the X axis the fixed
            // points 0, 1, 8, which the refusal theory checks stay unchanged.
            return new Characteristic(name, name, CharacteristicType.MAP, DataType.UWORD, 0x800, 0, globalOffset, 8, 4) { Conversion = "ID", Deposit = "__UWORD_S" };
        }

        [Fact]
        public void CharacteristicAxesAreEditedAndWrittenBack()
        {
            Characteristic item = Map("map");
            using (CharacteristicPropertiesForm form = CharacteristicDialog(item))
            {
                // The X axis starts as FIX_AXIS with FIX_AXIS_PAR and the points shown as a
                // comma-separated list.
                Assert.Equal(new[] { "MAP", "__UWORD_S", "FIX_AXIS", "8", "0, 1, 8", "FIX_AXIS_PAR", "4" },
                    new[] { "typeEdit", "depositEdit", "xAxisTypeEdit", "xMaxAxisPointsEdit", "xFixedAxisPointsMemo", "xFixAxisCalcEdit", "yMaxAxisPointsEdit" }.Select(c => Get(form, c)));
                // A fixed axis needs no reference, so its reference box is disabled.
                Assert.False(Field<Control>(form, "xReferenceEdit").Enabled);
                // Five points with a five-number list, so the count check passes.
                Set(form, "xMaxAxisPointsEdit", "5");
                Set(form, "xFixAxisCalcEdit", "FIX_AXIS_PAR_LIST");
                Set(form, "xFixedAxisPointsMemo", "0, 10, 20, 30, 40");
                Set(form, "xInputQuantityEdit", "rpm");
                Field<CheckEdit>(form, "xReadOnlyCheck").Checked = true;
                Set(form, "yAxisTypeEdit", "COM_AXIS");
                // A COM_AXIS takes its points from the referenced axis, so its fixed points box is
                // disabled.
                Assert.False(Field<Control>(form, "yFixedAxisPointsMemo").Enabled);
                Set(form, "yReferenceEdit", "rpm_axis");
                Set(form, "yDepositEdit", "SSV__UWORD_S");
                Set(form, "yFormatEdit", "%5.1");
                Assert.Empty(Ok(form));
            }
            AxisDescription x = item.XAxisDescription, y = item.YAxisDescription;
            // MaxAxisPoints is compared as an int and AxisReadOnly as a bool, both boxed.
            Assert.Equal(new object[] { 5, "FIX_AXIS_PAR_LIST", "rpm", true }, new object[] { x.MaxAxisPoints, x.FixAxisCalc, x.InputQuantity, x.AxisReadOnly });
            Assert.Equal(new[] { 0.0, 10, 20, 30, 40 }, x.FixedAxisPointsList);
            Assert.Equal(new object[] { AxisType.COM_AXIS, "rpm_axis", "SSV__UWORD_S", "%5.1" }, new object[] { y.AxisType, y.AxisPointsReference, y.AxisDeposit, y.AxisFormat });

            // Where a comma is the decimal separator, the points still show and read with a dot.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German culture uses a comma as the decimal separator, which would clash with the
            // comma between points.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Points with fractions, so the decimal separator shows in the text.
                x.FixedAxisPointsList = new List<double> { 0, 2.5, 5 };
                using (CharacteristicPropertiesForm form = CharacteristicDialog(item))
                {
                    // The memo shows a dot whatever the thread's culture, and reads its own text
                    // back to the same values.
                    Assert.Equal("0, 2.5, 5", Get(form, "xFixedAxisPointsMemo"));
                    Assert.Empty(Ok(form));
                }
                Assert.Equal(new[] { 0, 2.5, 5 }, x.FixedAxisPointsList);
            }
            finally
            {
                // Restored in finally, so a failed assert never leaves later tests running under
                // the German culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>A value made a curve gets an X axis from the page, and no Y axis.</summary>
        [Fact]
        public void ValueMadeACurveGetsItsXAxis()
        {
            // A VALUE has no axis, so the X axis page starts disabled.
            Characteristic item = new Characteristic("c", "c", CharacteristicType.VALUE, DataType.UBYTE) { Conversion = "ID" };
            using (CharacteristicPropertiesForm form = CharacteristicDialog(item))
            {
                Assert.False(Field<Control>(form, "xAxisPage").Enabled);
                // Choosing CURVE turns on the X axis page only, since a curve has one axis.
                Set(form, "typeEdit", "CURVE");
                Assert.True(Field<Control>(form, "xAxisPage").Enabled);
                Assert.False(Field<Control>(form, "yAxisPage").Enabled);
                // Every numeric X box is filled, because the new axis starts without values and
                // these boxes are validated.
                foreach (string edit in new[] { "xMaxAxisPointsEdit", "xLowerLimitEdit", "xUpperLimitEdit", "xExtendedLowerLimitEdit", "xExtendedUpperLimitEdit" })
                    Set(form, edit, "3");
                Set(form, "xAxisTypeEdit", "FIX_AXIS");
                Set(form, "xFixAxisCalcEdit", "FIX_AXIS_PAR_DIST");
                // Three numbers match the three max axis points just set.
                Set(form, "xFixedAxisPointsMemo", "0, 2, 3");
                Assert.Empty(Ok(form));
            }
            Assert.Equal(CharacteristicType.CURVE, item.Type);
            Assert.Equal(new[] { 0.0, 2, 3 }, item.XAxisDescription.FixedAxisPointsList);
            Assert.Equal(3, item.XAxisDescription.MaxAxisPoints);
            // No Y axis description is created for a curve.
            Assert.Null(item.YAxisDescription);
        }

        /// <summary>
        /// The map's X axis is FIX_AXIS_PAR, so its fixed points must have 3 numbers; two, none or
        /// a semicolon list are refused.
        /// </summary>
        [Theory]
        [InlineData("xFixedAxisPointsMemo", "0, 1", "The fix axis points must have 3 numbers")]
        [InlineData("xFixedAxisPointsMemo", "", "The fix axis points can not be empty")]
        [InlineData("xFixedAxisPointsMemo", "0; 1; 2", "The Fixe axis calculation parameter must be a list of comma-separated numbers.")]
        [InlineData("xMaxAxisPointsEdit", "", "The Max axis points must be a valid number.")]
        [InlineData("yFormatEdit", "%x", "The Format, if specified, must be in the format %[length].[layout]..")]
        public void CharacteristicAxisRefusesABadValue(string control, string text, string message)
        {
            Characteristic item = Map("map");
            using (CharacteristicPropertiesForm form = CharacteristicDialog(item))
            {
                // One bad value per case, so exactly one message is expected.
                Set(form, control, text);
                Assert.Equal(new[] { message }, Ok(form));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
            // The original X points 0, 1, 8 show nothing was written after the refused OK.
            Assert.Equal(new[] { 0.0, 1, 8 }, item.XAxisDescription.FixedAxisPointsList);
        }

        /// <summary>Left blank over differing lists, the fixed axis points of each stay its own.</summary>
        [Fact]
        public void SeveralCharacteristicsKeepTheirOwnFixedAxisPoints()
        {
            Characteristic first = Map("a"), second = Map("b");
            // The second map gets different points, so the two lists differ.
            second.XAxisDescription.FixedAxisPointsList = new List<double> { 0, 2, 8 };
            using (CharacteristicPropertiesForm form = CharacteristicDialog(first, second))
            {
                // Differing lists show a blank box, and a blank box is neither validated nor
                // written.
                Assert.Equal("", Get(form, "xFixedAxisPointsMemo"));
                // A typed axis format is given to every item's X axis.
                Set(form, "xFormatEdit", "%4.0");
                Assert.Empty(Ok(form));
            }
            Assert.Equal(new[] { "%4.0", "%4.0" }, new[] { first.XAxisDescription.AxisFormat, second.XAxisDescription.AxisFormat });
            Assert.Equal(new[] { 0.0, 1, 8 }, first.XAxisDescription.FixedAxisPointsList);
            Assert.Equal(new[] { 0.0, 2, 8 }, second.XAxisDescription.FixedAxisPointsList);
        }
    }
}
