using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the project's generation settings: names, protocol with its ids and events, byte order
    /// and addresses.
    /// </summary>
    public partial class ProjectSettingForm : XtraForm
    {
        public ProjectSettingForm(Project project, List<string> reservedWords, List<Event> events)
        {
        }
    }
}
