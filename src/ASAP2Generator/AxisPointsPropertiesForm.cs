using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one AxisPoints or of several together.
    /// </summary>
    public partial class AxisPointsPropertiesForm : XtraForm
    {
        public AxisPointsPropertiesForm(AxisPoints item, string title, List<Measurement> measurements, List<RecordLayout> recordLayouts, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
            : this(new AxisPoints[] { item }, title, measurements, recordLayouts, conversionMethods, usedNames, reservedWords, globalOffsetAddress, interfaceDatas)
        {
        }

        public AxisPointsPropertiesForm(AxisPoints[] items, string title, List<Measurement> measurements, List<RecordLayout> recordLayouts, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
        {
            Text = title;
        }
    }
}
