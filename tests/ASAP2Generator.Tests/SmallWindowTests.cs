/*
 * Drives three small windows of the generator through xUnit: the batch window that turns a saved
 * project and an ELF file into an A2L file, the IF_DATA editor dialog, and the popup recent-file
 * list. Private controls and workers are reached by reflection through Field, so the tests set
 * values and click buttons as a user would. Each batch test saves its project in a fresh temporary
 * folder and deletes that folder at the end. The registry test writes under its own key in the
 * current user hive and removes that tree before asserting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using PrineTro;
using Xunit;
using static ASAP2Generator.Tests.DwarfTests;

namespace ASAP2Generator.Tests
{
    /// <summary>The batch generation window, the IF_DATA editor and the recent-file lists.</summary>
    public class SmallWindowTests
    {
        /// <summary>
        /// Reads a private instance field by its exact name. If the field is renamed, GetField
        /// returns null and the call throws NullReferenceException; a wrong T throws
        /// InvalidCastException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Builds a project with one measurement and an identity rational conversion (B and F set
        /// to 1), and saves it as XML to p.prj in a new Guid-named temp folder. Returns a batch
        /// window that is not yet shown, pointed at that project, the dwarf4.elf test file and
        /// out.a2l; the A2L path is handed back through a2l so the caller can check the output and
        /// clean up.
        /// </summary>
        static CommandPromptForm BatchWindow(out string a2l)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Project project = new Project { Name = "P", ModuleName = "M" };
            project.ConversionMethods.Add(new ConversionMethod { Name = "ID", ConversionType = ConversionType.RAT_FUNC, CoefficientB = 1, CoefficientF = 1 });
            // The generated file is later searched for MEASUREMENT m_gf, the name given here.
            project.Measurements.Add(new Measurement("m_gf", "gf", DataType.UBYTE) { OriginalName = "mod1.c|gf", Conversion = "ID" });
            string prj = Path.Combine(dir, "p.prj");
            new GarraLix.Documents.XmlFileType(typeof(Project), null, "prj", "project").Save(project, prj);
            a2l = Path.Combine(dir, "out.a2l");
            return new CommandPromptForm { fileType = LoadFileType.ELF, prjFilePath = prj, mapFilePath = Data("dwarf4.elf"), a2lFilePath = a2l };
        }

        [Fact]
        public void BatchWindowWithoutLicenceClosesAndWritesNothing()
        {
            string a2l;
            CommandPromptForm form = BatchWindow(out a2l);
            // With no licence set, the dialog must close without producing output, so no A2L file
            // appears and the licence type stays NO_LICENSE.
            form.ShowDialog();
            Assert.Equal(LicenseType.NO_LICENSE, LicenseMgr.nLicenseType);
            Assert.False(File.Exists(a2l));
            // The recursive delete removes p.prj together with the folder.
            Directory.Delete(Path.GetDirectoryName(a2l), true);
        }

        /// <summary>
        /// Behind the licence: the window's Shown handler would ask the refusing licence stand-ins
        /// again, so the test starts the window's own worker and timer as that handler does.
        /// </summary>
        [Fact]
        public void BatchWindowRunsTheGeneratorAndCloses()
        {
            string a2l;
            CommandPromptForm form = BatchWindow(out a2l);
            // The licence type is static state, so this setting also holds for later tests in the
            // same process.
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
            // CreateDelegate binds the form's own CommandPromptForm_Shown method; removing an
            // equal delegate detaches the handler the form registered.
            form.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "CommandPromptForm_Shown");
            form.Shown += delegate
            {
                // The worker is started and then the timer is enabled. By the time ShowDialog
                // returns, the progress bar must be at 100 and the file written.
                Field<BackgroundWorker>(form, "backgroundWorker1").RunWorkerAsync();
                Field<Timer>(form, "timer1").Enabled = true;
            };
            // The list returned by Answering for the modal run must be empty.
            Assert.Empty(Answering(() => form.ShowDialog(), form));
            Assert.Equal(100, Field<ProgressBarControl>(form, "progressBar").Position);
            Assert.Contains("/begin MEASUREMENT m_gf", File.ReadAllText(a2l));
            Directory.Delete(Path.GetDirectoryName(a2l), true);
        }

        static InterfaceDataForm IfDataEditor(InterfaceData edited, List<InterfaceData> itemList, List<InterfaceData> history)
        {
            // Show displays the form modelessly, so its controls exist before the test reads and
            // changes them.
            InterfaceDataForm form = new InterfaceDataForm(edited, itemList, history);
            form.Show();
            return form;
        }

        [Fact]
        public void IfDataEditorTakesAHistoryIdentifierWithNewContent()
        {
            InterfaceData added = new InterfaceData();
            List<InterfaceData> history = new List<InterfaceData> { new InterfaceData("CCP", "old"), new InterfaceData("XCP", "x") };
            using (InterfaceDataForm form = IfDataEditor(added, new List<InterfaceData>(), history))
            {
                ComboBoxEdit identifier = Field<ComboBoxEdit>(form, "interfaceIdentifierEdit");
                MemoEdit content = Field<MemoEdit>(form, "interfaceContentMemo");
                // Picking history entry 0 fills the content memo with that entry's old content, as
                // the next assertion checks.
                identifier.SelectedIndex = 0;
                Assert.Equal("old", content.Text);
                content.Text = "/begin CCP 1 /end CCP";
                Field<SimpleButton>(form, "okButton").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The OK click copies identifier and content into the edited object and also updates
            // the content of the matching history entry.
            Assert.Equal("CCP", added.Identifier);
            Assert.Equal("/begin CCP 1 /end CCP", added.Content);
            Assert.Equal("/begin CCP 1 /end CCP", history[0].Content);
        }

        /// <summary>
        /// Case -1 leaves no identifier picked. Case 0 picks CCP with empty content. Case 1 picks
        /// XCP, which itemList already holds. Each OK click is refused with its message.
        /// </summary>
        [Theory]
        [InlineData(-1, "text", "Identifier cannot be empty")]
        [InlineData(0, "", "Content cannot be empty")]
        [InlineData(1, "text", "\"XCP\" is existed ")]
        public void IfDataEditorRefusesEmptyOrExistingInput(int pick, string text, string message)
        {
            InterfaceData added = new InterfaceData();
            List<InterfaceData> history = new List<InterfaceData> { new InterfaceData("CCP", "old"), new InterfaceData("XCP", "x") };
            List<InterfaceData> itemList = new List<InterfaceData> { new InterfaceData("XCP", "x") };
            using (InterfaceDataForm form = new InterfaceDataForm(added, itemList, history))
            {
                List<string> messages = null;
                bool openAfterwards = false;
                // Input and the OK click happen in Shown, inside the modal loop, so a refused OK
                // leaves the dialog open. A 100 ms timer then records whether the dialog is still
                // visible and closes it, which makes ShowDialog return Cancel.
                form.Shown += delegate
                {
                    Field<ComboBoxEdit>(form, "interfaceIdentifierEdit").SelectedIndex = pick;
                    Field<MemoEdit>(form, "interfaceContentMemo").Text = text;
                    messages = Answering(() => Field<SimpleButton>(form, "okButton").PerformClick(), form);
                    Timer later = new Timer { Interval = 100 };
                    // The timer disposes itself on its first tick, so it fires only once.
                    later.Tick += delegate { later.Dispose(); openAfterwards = form.Visible; form.Close(); };
                    later.Start();
                };
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                Assert.Equal(new[] { message }, messages);
                Assert.True(openAfterwards);
            }
            // A refused input leaves the edited object untouched and adds nothing to itemList.
            Assert.Null(added.Identifier);
            Assert.Single(itemList);
        }

        static DevPopRecentFile RecentList(PopupMenu menu, int max, string key, bool load, DevPopRecentFile.ClickedHandler clicked = null)
        {
            // Wraps the constructor with a fresh BarButtonItem, passing max, key, load and the
            // click handler through unchanged.
            return new DevPopRecentFile(new BarButtonItem(), menu, max, key, load, clicked, true);
        }

        [Fact]
        public void RecentFileShowsFirstAndAClickCallsTheHandler()
        {
            PopupMenu menu = new PopupMenu(new Container());
            RecentFileData clicked = null;
            DevPopRecentFile recent = RecentList(menu, 10, null, false, data => clicked = data);
            recent.AddNewItem(new RecentFileData("/p/a.prj", "Project"));
            recent.AddNewItem(new RecentFileData("/p/b.out", "ELF"));

            // The newest entry comes first. Each text is an accelerator number, two spaces, the
            // path and the file type in brackets, so b.out, added last, is &1.
            Assert.Equal("&1  /p/b.out[ELF]", menu.Items[0].Text);
            Assert.Equal("&2  /p/a.prj[Project]", menu.Items[1].Text);
            // Clicking the second item hands its RecentFileData to the handler.
            menu.Items[1].PerformClick();
            Assert.Equal("/p/a.prj", clicked.FileName);
            Assert.Equal("Project", clicked.FileType);
        }

        /// <summary>Fewer than 5 entries asked for gives 5; a file listed again moves to the front.</summary>
        [Fact]
        public void RecentFilesKeepAtMostTheSetNumber()
        {
            PopupMenu menu = new PopupMenu(new Container());
            DevPopRecentFile recent = RecentList(menu, 3, null, false);
            // Seven files f1 to f7 are added, then f4 again. Because at least 5 are kept, f4 moves
            // to the front and the list reads f4, f7, f6, f5, f3, with f1 and f2 dropped.
            for (int i = 1; i <= 7; i++) recent.AddNewItem(new RecentFileData("f" + i, "ELF"));
            recent.AddNewItem(new RecentFileData("f4", "ELF"));

            Assert.Equal(new[] { "f4", "f7", "f6", "f5", "f3" }, Files(menu));
        }

        static string[] Files(PopupMenu menu)
        {
            // Reads the file names from each link's Data in menu order, so every Data must be a
            // RecentFileData.
            return Enumerable.Range(0, menu.ItemLinks.Count).Select(i => ((RecentFileData)menu.ItemLinks[i].Data).FileName).ToArray();
        }

        [Fact]
        public void RecentFilesSurviveInTheRegistry()
        {
            string key = @"Software\ASAP2GeneratorTests\Recent";
            DevPopRecentFile saved = RecentList(new PopupMenu(new Container()), 5, key, false);
            saved.AddNewItem(new RecentFileData("/p/a.prj", "Project"));
            saved.AddNewItem(new RecentFileData("/p/b.prj", "Project"));
            // Writes the list under the key, so a second list built with load true reads it back
            // in the same order.
            saved.SaveToRegistry();

            PopupMenu menu = new PopupMenu(new Container());
            RecentList(menu, 5, key, true);
            // The menu is already filled by the constructor, so the test tree can be deleted
            // before asserting.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\ASAP2GeneratorTests");
            Assert.Equal(new[] { "/p/b.prj", "/p/a.prj" }, Files(menu));
        }
    }
}
