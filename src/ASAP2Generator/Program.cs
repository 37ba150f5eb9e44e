/*
 * Starts the application and chooses what to run from the argument count. With no arguments the
 * main window opens with no project. One argument either shows the help text or opens a project in
 * the main window. Three or four arguments fill a command-prompt form with a file type and file
 * paths, then run it. Any other argument shape, or an unknown switch, shows an error box and
 * returns without running a form.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ASAP2Generator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both settings must be applied before the first window is created;
            // SetCompatibleTextRenderingDefault throws if it is called after that.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0)
            {
                if (args.Length == 1)
                {
                    // Lower-casing the argument first means "/H" is accepted as well as "/h".
                    if (args[0].ToLower().Equals("/h") || args[0].ToLower().Equals("/?"))
                    {
                        string usage = "/h or /?; for help\r\n" +
                            "the format is: parameter type+directory of project file+directory of map file+directory of a2l file\r\n" +
                            "Please note that you can also provide an a2l file path or a directory with multiple a2ls instead of a project\r\n" + 
                            "         /i load IEEE695 file;    eg: Asap2editor /i h.prj a.abs c:\\test.a2l\r\n" +
                            "         /e load elf/dwarf file;  eg: Asap2editor /i h.prj a.elf c:\\test.a2l\r\n" +
                            "         /c load coff/dwarf file; eg: Asap2editor /i h.prj a.out c:\\test.a2l\r\n" +
                            "         /k load keil166 file;    eg: Asap2editor /i h.prj a.166 c:\\test.a2l\r\n" +
                            "         /o load OMF 166 file;    eg: Asap2editor /i h.prj a.omf c:\\test.a2l\r\n" +
                            "         /prj load map file saved in the project file;    eg: Asap2editor /prj h.prj c:\\test.a2l\r\n";
                        MessageBox.Show(usage, "Parameter tips");
                    }
                    else if (args[0].Contains(".prj"))//project
                    {
                        // The test is a case-sensitive substring match, so "h.prj" opens the
                        // project while "H.PRJ" falls through to the error box.
                        Application.Run(new MainForm(args[0]));
                    }
                    else
                    {
                        MessageBox.Show("Invalid parameters","Error");
                    }
                }
                else if (args.Length == 4)
                {
                    // The form is created before the switch is checked; for an unknown switch it
                    // is discarded without being run.
                    CommandPromptForm form = new ASAP2Generator.CommandPromptForm();
                    if (args[0].ToLower().Equals("/i"))
                    {
                        form.fileType = LoadFileType.IEEE695;
                    }
                    else if (args[0].ToLower().Equals("/e"))
                    {
                        form.fileType = LoadFileType.ELF;
                    }
                    else if (args[0].ToLower().Equals("/c"))
                    {
                        form.fileType = LoadFileType.COFF;
                    }
                    else if (args[0].ToLower().Equals("/k"))
                    {
                        form.fileType = LoadFileType.KEIL166;
                    }
                    else if (args[0].ToLower().Equals("/o"))
                    {
                        form.fileType = LoadFileType.OMF166;
                    }
                    else
                    {
                        MessageBox.Show("Invalid parameters", "Error");
                        return;
                    }
                    // The paths are positional. For example, "/e h.prj a.elf c:\test.a2l" sets the
                    // type to ELF, the project to h.prj, the map file to a.elf and the output to
                    // c:\test.a2l.
                    form.prjFilePath = args[1];
                    form.mapFilePath = args[2];
                    form.a2lFilePath = args[3];
                    Application.Run(form);
                }
                else if (args.Length == 3)
                {
                    CommandPromptForm form = new ASAP2Generator.CommandPromptForm();
                    // The three-argument shape accepts only "/prj". Here mapFilePath and fileType
                    // are left unassigned, and the help text describes this mode as using the map
                    // file saved in the project.
                    if (!args[0].ToLower().Equals("/prj"))
                    {
                        MessageBox.Show("Invalid parameters", "Error");
                        return;
                    }

                    form.prjFilePath = args[1];
                    form.a2lFilePath = args[2];
                    Application.Run(form);
                }
                else
                {
                    // Reached with two arguments, or with five or more.
                    MessageBox.Show("Invalid parameters", "Error"); 
                }
            }
            else
            {
                // Passing null opens the main window without loading any project.
                Application.Run(new MainForm(null));
            }

        }
    }
}
