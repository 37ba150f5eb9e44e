/*
 * Builds the dialog for one or more AxisPoints. BindItem binds the common fields first. The
 * constructor then fills each combo box with choices taken from the project lists and adds one
 * binding for each axis-points property to the inherited bindings list. WriteBindings is called
 * last, once every choice list and binding is in place.
 */
using System.Collections.Generic;
using System.Linq;
using GarraLix.PropertyBindings;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one AxisPoints or of several together.
    /// </summary>
    public partial class AxisPointsPropertiesForm : ItemPropertiesForm
    {
        /// <summary>
        /// Wraps the single item in a one-element array, so one item and a group of items take the
        /// same constructor path.
        /// </summary>
        public AxisPointsPropertiesForm(AxisPoints item, string title, List<Measurement> measurements, List<RecordLayout> recordLayouts, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
            : this(new AxisPoints[] { item }, title, measurements, recordLayouts, conversionMethods, usedNames, reservedWords, globalOffsetAddress, interfaceDatas)
        {
        }

        public AxisPointsPropertiesForm(AxisPoints[] items, string title, List<Measurement> measurements, List<RecordLayout> recordLayouts, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
        {
            InitializeComponent();
            BindItem(items, title, conversionMethods, usedNames, reservedWords, globalOffsetAddress, interfaceDatas);
            // The input quantity choices are the names of all measurements; an empty measurement
            // list leaves this box with no choices.
            inputQuantityEdit.Properties.Items.AddRange(measurements.Select(measurement => measurement.Name).ToArray());
            bindings.Add(new StringPropertyBinding(items, "InputQuantity", inputQuantityEdit));
            // The layouts of axis points values, as ProjectForm makes them for this dialog.
            depositEdit.Properties.Items.AddRange(recordLayouts.Where(layout => layout.AxisPointsX != null).Select(layout => layout.Name).ToArray());
            bindings.Add(new StringPropertyBinding(items, "Deposit", depositEdit));
            BindLimit("ExtendedLowerLimit", extendedLowerLimitEdit, "The Extended lower limit");
            BindLimit("ExtendedUpperLimit", extendedUpperLimitEdit, "The Extended upper limit");
            BindDouble("MaxDiff", maxDiffEdit, "The Max diff");
            BindInt32("MaxAxisPoints", maxAxisPointsEdit, "The Max axis points");
            calibrationAccessEdit.Properties.Items.AddRange(CalibrationAccesses);
            bindings.Add(new StringPropertyBinding(items, "CalibrationAccess", calibrationAccessEdit));
            // Runs after every AddRange and bindings.Add call, so each choice list and each
            // binding already exists when it is called.
            WriteBindings();
        }
    }
}
