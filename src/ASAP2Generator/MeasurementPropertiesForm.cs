using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one Measurement or of several together.
    /// </summary>
    public partial class MeasurementPropertiesForm : XtraForm
    {
        public MeasurementPropertiesForm(Measurement item, string title, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
            : this(new Measurement[] { item }, title, conversionMethods, usedNames, reservedWords, globalOffsetAddress, interfaceDatas)
        {
        }

        public MeasurementPropertiesForm(Measurement[] items, string title, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
        {
            Text = title;
        }
    }
}
