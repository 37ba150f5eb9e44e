/*
 * Builds the dialog for one or more Characteristics. After BindItem binds the common fields, the
 * constructor fills the combo boxes from the project lists. It then adds bindings for the
 * characteristic's own fields, plus one AxisGroupBinding for the X axis description and one for
 * the Y. The characteristic type box and both axis type boxes drive ShowAxes, which enables only
 * the axis pages and editors that fit the current selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using GarraLix.PropertyBindings;
using GarraLix.Validators;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one Characteristic or of several together, with the X axis of a
    /// curve or map and the Y axis of a map.
    /// </summary>
    public partial class CharacteristicPropertiesForm : ItemPropertiesForm
    {
        /// <summary>
        /// Wraps the single item in a one-element array, so one item and a group of items take the
        /// same path.
        /// </summary>
        public CharacteristicPropertiesForm(Characteristic item, string title, List<RecordLayout> recordLayouts, List<ConversionMethod> conversionMethods, List<Measurement> measurements, List<AxisPoints> axisPoints, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
            : this(new Characteristic[] { item }, title, recordLayouts, conversionMethods, measurements, axisPoints, usedNames, reservedWords, globalOffsetAddress, interfaceDatas)
        {
        }

        public CharacteristicPropertiesForm(Characteristic[] items, string title, List<RecordLayout> recordLayouts, List<ConversionMethod> conversionMethods, List<Measurement> measurements, List<AxisPoints> axisPoints, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
        {
            InitializeComponent();
            BindItem(items, title, conversionMethods, usedNames, reservedWords, globalOffsetAddress, interfaceDatas);
            // Enum.GetNames lists names in order of value, so an entry's index equals its enum
            // value only while the enum runs 0, 1, 2 without gaps. ShowAxes relies on this for
            // CharacteristicType and AxisType.
            typeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(CharacteristicType)));
            bindings.Add(new EnumPropertyBinding(items, "Type", typeEdit));
            // The layouts of function values, as ProjectForm makes them for this dialog.
            depositEdit.Properties.Items.AddRange(recordLayouts.Where(layout => layout.FunctionValues != null).Select(layout => layout.Name).ToArray());
            bindings.Add(new StringPropertyBinding(items, "Deposit", depositEdit));
            BindLimit("ExtendedLowerLimit", extendedLowerLimitEdit, "The Extended lower limit");
            BindLimit("ExtendedUpperLimit", extendedUpperLimitEdit, "The Extended upper limit");
            BindDouble("MaxDiff", maxDiffEdit, "The Max diff");
            // The bit mask is bound as hex. The validator's last argument is true only when more
            // than one characteristic is edited.
            bindings.Add(new HexInt32PropertyBinding(items, "BitMask", bitMaskEdit, true, new Int32Validator(bitMaskEdit, "The Bit mask must be a valid number.", items.Length > 1)));
            calibrationAccessEdit.Properties.Items.AddRange(CalibrationAccesses);
            bindings.Add(new StringPropertyBinding(items, "CalibrationAccess", calibrationAccessEdit));

            // These choice lists are built once and handed to both the X and the Y axis editors.
            string[] inputQuantities = measurements.Select(measurement => measurement.Name).ToArray();
            string[] conversions = conversionMethods.Select(method => method.Name).ToArray();
            string[] axisLayouts = recordLayouts.Where(layout => layout.AxisPointsX != null).Select(layout => layout.Name).ToArray();
            string[] references = axisPoints.Select(axis => axis.Name).ToArray();
            foreach (ComboBoxEdit edit in new ComboBoxEdit[] { xAxisTypeEdit, yAxisTypeEdit })
                edit.Properties.Items.AddRange(Enum.GetNames(typeof(AxisType)));
            foreach (ComboBoxEdit edit in new ComboBoxEdit[] { xFixAxisCalcEdit, yFixAxisCalcEdit })
                edit.Properties.Items.AddRange(Enum.GetNames(typeof(FixAxisPointsCalc)));
            xInputQuantityEdit.Properties.Items.AddRange(inputQuantities);
            yInputQuantityEdit.Properties.Items.AddRange(inputQuantities);
            xConversionEdit.Properties.Items.AddRange(conversions);
            yConversionEdit.Properties.Items.AddRange(conversions);
            xDepositEdit.Properties.Items.AddRange(axisLayouts);
            yDepositEdit.Properties.Items.AddRange(axisLayouts);
            xReferenceEdit.Properties.Items.AddRange(references);
            yReferenceEdit.Properties.Items.AddRange(references);
            // Each axis binding also receives typeEdit, the characteristic type box. The final
            // flag is true for the X axis and false for the Y axis.
            bindings.Add(new AxisGroupBinding(items, "XAxisDescription", typeEdit, xAxisTypeEdit, xInputQuantityEdit, xConversionEdit, xMaxAxisPointsEdit, xLowerLimitEdit, xUpperLimitEdit,
                xReferenceEdit, xFixAxisCalcEdit, xFixedAxisPointsMemo, xExtendedLowerLimitEdit, xExtendedUpperLimitEdit, xFormatEdit, xDepositEdit, xReadOnlyCheck, true));
            bindings.Add(new AxisGroupBinding(items, "YAxisDescription", typeEdit, yAxisTypeEdit, yInputQuantityEdit, yConversionEdit, yMaxAxisPointsEdit, yLowerLimitEdit, yUpperLimitEdit,
                yReferenceEdit, yFixAxisCalcEdit, yFixedAxisPointsMemo, yExtendedLowerLimitEdit, yExtendedUpperLimitEdit, yFormatEdit, yDepositEdit, yReadOnlyCheck, false));

            // Changing the characteristic type or either axis type runs ShowAxes again, so the
            // enabled editors follow the selection.
            typeEdit.SelectedIndexChanged += delegate { ShowAxes(); };
            xAxisTypeEdit.SelectedIndexChanged += delegate { ShowAxes(); };
            yAxisTypeEdit.SelectedIndexChanged += delegate { ShowAxes(); };
            WriteBindings();
            // Also called directly, so the editors match the written values even when no
            // SelectedIndexChanged event fires.
            ShowAxes();
        }

        /// <summary>
        /// A curve has an X axis, a map both; characteristics of differing types show both. Fixed
        /// axis points are edited for a FIX_AXIS, the reference for a COM_AXIS.
        /// </summary>
        private void ShowAxes()
        {
            // Example: VALUE disables both pages, and CURVE enables only the X page. Any other
            // type, or no selection (index -1, which matches neither), enables both.
            xAxisPage.Enabled = typeEdit.SelectedIndex != (int)CharacteristicType.VALUE;
            yAxisPage.Enabled = xAxisPage.Enabled && typeEdit.SelectedIndex != (int)CharacteristicType.CURVE;
            // The calculation box and the fixed points memo are enabled together, only for
            // FIX_AXIS. With no selection (-1) they stay disabled.
            xFixAxisCalcEdit.Enabled = xFixedAxisPointsMemo.Enabled = xAxisTypeEdit.SelectedIndex == (int)AxisType.FIX_AXIS;
            yFixAxisCalcEdit.Enabled = yFixedAxisPointsMemo.Enabled = yAxisTypeEdit.SelectedIndex == (int)AxisType.FIX_AXIS;
            xReferenceEdit.Enabled = xAxisTypeEdit.SelectedIndex == (int)AxisType.COM_AXIS;
            yReferenceEdit.Enabled = yAxisTypeEdit.SelectedIndex == (int)AxisType.COM_AXIS;
        }
    }
}
