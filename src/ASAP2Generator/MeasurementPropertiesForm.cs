/*
 * Edits Measurements through the binding helpers inherited from ItemPropertiesForm. The
 * constructor first binds the shared item properties through BindItem and then adds Resolution,
 * Accuracy and a hexadecimal BitMask binding. Only then does it push all values into the controls
 * with WriteBindings, so any new binding must be added before that call.
 */
using System.Collections.Generic;
using GarraLix.PropertyBindings;
using GarraLix.Validators;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one Measurement or of several together.
    /// </summary>
    public partial class MeasurementPropertiesForm : ItemPropertiesForm
    {
        public MeasurementPropertiesForm(Measurement item, string title, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
            : this(new Measurement[] { item }, title, conversionMethods, usedNames, reservedWords, globalOffsetAddress, interfaceDatas)
        {
        }

        public MeasurementPropertiesForm(Measurement[] items, string title, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
        {
            InitializeComponent();
            BindItem(items, title, conversionMethods, usedNames, reservedWords, globalOffsetAddress, interfaceDatas);
            BindInt32("Resolution", resolutionEdit, "The Resolution");
            BindDouble("Accuracy", accuracyEdit, "The Accuracy");
            // The last validator argument is true when several items are edited together, so the
            // bit mask check can differ in that case.
            bindings.Add(new HexInt32PropertyBinding(items, "BitMask", bitMaskEdit, true, new Int32Validator(bitMaskEdit, "The Bit mask must be a valid number.", items.Length > 1)));
            WriteBindings();
        }
    }
}
