using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one ConversionMethod or of several together.
    /// </summary>
    public partial class ConversionMethodPropertiesForm : XtraForm
    {
        public ConversionMethodPropertiesForm(ConversionMethod item, string title, List<VerbalConversionTable> verbalConversionTables, Dictionary<string, object> usedNames, List<string> reservedWords)
            : this(new ConversionMethod[] { item }, title, verbalConversionTables, usedNames, reservedWords)
        {
        }

        public ConversionMethodPropertiesForm(ConversionMethod[] items, string title, List<VerbalConversionTable> verbalConversionTables, Dictionary<string, object> usedNames, List<string> reservedWords)
        {
            Text = title;
        }
    }
}
