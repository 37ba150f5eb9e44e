using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one RecordLayout or of several together.
    /// </summary>
    public partial class RecordLayoutPropertiesForm : XtraForm
    {
        public RecordLayoutPropertiesForm(RecordLayout item, string title, Dictionary<string, object> usedNames, List<string> reservedWords)
            : this(new RecordLayout[] { item }, title, usedNames, reservedWords)
        {
        }

        public RecordLayoutPropertiesForm(RecordLayout[] items, string title, Dictionary<string, object> usedNames, List<string> reservedWords)
        {
            Text = title;
        }
    }
}
