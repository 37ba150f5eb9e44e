using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one Characteristic or of several together.
    /// </summary>
    public partial class CharacteristicPropertiesForm : XtraForm
    {
        public CharacteristicPropertiesForm(Characteristic item, string title, List<RecordLayout> recordLayouts, List<ConversionMethod> conversionMethods, List<Measurement> measurements, List<AxisPoints> axisPoints, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
            : this(new Characteristic[] { item }, title, recordLayouts, conversionMethods, measurements, axisPoints, usedNames, reservedWords, globalOffsetAddress, interfaceDatas)
        {
        }

        public CharacteristicPropertiesForm(Characteristic[] items, string title, List<RecordLayout> recordLayouts, List<ConversionMethod> conversionMethods, List<Measurement> measurements, List<AxisPoints> axisPoints, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDatas)
        {
            Text = title;
        }
    }
}
