using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one VerbalConversionTable or of several together.
    /// </summary>
    public partial class VerbalConversionTableForm : XtraForm
    {
        public VerbalConversionTableForm(VerbalConversionTable item, string title, Dictionary<string, object> usedNames, List<string> reservedWords)
            : this(new VerbalConversionTable[] { item }, title, usedNames, reservedWords)
        {
        }

        public VerbalConversionTableForm(VerbalConversionTable[] items, string title, Dictionary<string, object> usedNames, List<string> reservedWords)
        {
            Text = title;
        }

        /// <summary>
        /// Reads a table row's input: one number, or a range "low-high".
        /// </summary>
        public static bool GenInputPair(string input, out int in1, out int in2)
        {
            in1 = in2 = 0;
            return false;
        }
    }
}
