/*
 * Shared harness for the main-window and start-up tests. Each test gets its own temporary
 * directory, writes project files with Prj, opens the window with Start and drives the ribbon with
 * Click, while Answer replies to the message boxes and file dialogs those actions raise. Field and
 * Raise reach private fields and protected event methods through reflection. Pump runs the message
 * loop until a condition holds, and Idle tells when the background symbol load is done. Dispose
 * closes a window still open by answering No to its save prompt, then deletes the directory and
 * the registry subtree the program writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using GarraLix.Documents;
using Microsoft.Win32;
using Xunit;

namespace ASAP2Generator.Tests
{
    /// <summary>
    /// The start (Program.Main) and the main window with its project window, driven through the
    /// ribbon and answering the boxes and file dialogs as a user would.
    /// </summary>
    public partial class MainWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test gets a fresh directory and files never
        /// collide between tests.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by Start, and used by Dispose and the helpers afterwards.
        /// </summary>
        MainForm form;

        public MainWindowTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            // Closing with a changed project shows a save prompt, and No lets the close finish
            // without writing.
            if (form != null && !form.IsDisposed) Answer(() => form.Close(), DialogResult.No);
            Directory.Delete(dir, true);
            // Passing false means no exception if the program never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Elroren", false);
        }

        static T Field<T>(object owner, string name)
        {
            // Walks from the runtime type up through its bases, so private fields declared in a
            // base class are found too. A name found on no type ends in an exception once the walk
            // passes object.
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner);
            }
        }

        /// <summary>
        /// Runs action, answering its modal windows in turn: a message box with the next
        /// DialogResult, a file dialog with the next path (typed in and confirmed), any window with the
        /// next Action<Form>; returns their
        /// texts (a file dialog's title).
        /// </summary>
        static List<string> Answer(Action action, params object[] answers)
        {
            List<string> seen = new List<string>();
            Queue<object> queue = new Queue<object>(answers);
            // A Windows Forms timer ticks on the UI thread, so it still fires while action sits in
            // a modal loop and can answer the windows that loop shows.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // ToList copies the modal windows first, because answering closes them and
                    // changes Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        // A message box's text sits in its private msgbox_text field; any other
                        // window reports its title.
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen.Add(text != null ? (string)text.GetValue(box) : box.Text);
                        // Once the answers run out, each window gets Cancel, so an unexpected
                        // prompt cannot block the test and its text still shows up in the result.
                        object answer = queue.Count > 0 ? queue.Dequeue() : DialogResult.Cancel;
                        if (answer is string)
                        {
                            // A string is a path: the modal form's owner field leads to the
                            // FileDialog, where the path is typed into the file name box and the
                            // Open or Save button is pressed.
                            FileDialog dialog = Field<FileDialog>(box, "owner");
                            Field<ComboBox>(dialog, "fileNameComboBox").Text = (string)answer;
                            Field<Button>(dialog, "openSaveButton").PerformClick();
                        }
                        else if (answer is Action<Form>) ((Action<Form>)answer)(box);
                        else box.DialogResult = (DialogResult)answer;
                    }
                };
                timer.Start();
                // Running action inside the using block stops and disposes the timer when it
                // returns, even if some answers were never used.
                action();
            }
            return seen;
        }

        static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Processes window messages every 10 ms until done holds or 20 seconds pass; the final
            // assert turns a timeout into a failure instead of a hang.
            while (!done() && watch.ElapsedMilliseconds < 20000) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            Assert.True(done());
        }

        static void Main(params string[] args)
        {
            // Invokes the program's non-public static Main through reflection with these
            // arguments, as a command line would.
            typeof(MainForm).Assembly.GetType("ASAP2Generator.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
        }

        /// <summary>The main window behind the licence, shown, with the project given to it open.</summary>
        List<string> Start(string prj, params object[] answers)
        {
            form = new MainForm(prj);
            // The full licence type is set after the form is built and before it is shown.
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
            // Waits for recentProjects to be filled and then for Idle, so that any symbol load the
            // project starts is done. Boxes shown meanwhile get the given answers.
            return Answer(() => { form.Show(); Pump(() => Field<object>(form, "recentProjects") != null); Pump(Idle); }, answers);
        }

        /// <summary>
        /// The symbol worker is not busy and the Load button is enabled again; together these mean
        /// loading is done.
        /// </summary>
        bool Idle() { return !Field<BackgroundWorker>(form, "loadSymbolsBackgroundWorker").IsBusy && Field<BarItem>(form, "loadBarButtonItem").Enabled; }

        /// <summary>
        /// The active MDI child, which after New or Open is the new project window.
        /// </summary>
        ProjectForm Child { get { return (ProjectForm)form.ActiveMdiChild; } }

        T Part<T>(string name) { return Field<T>(Child, name); }

        /// <summary>Clicks the ribbon entry (not a group's label), or the entry of one of its menus, that shows this text.</summary>
        void Click(string text)
        {
            Func<ToolStripItemCollection, IEnumerable<ToolStripItem>> all = null;
            // all flattens the ribbon recursively, listing each item before its drop-down entries.
            all = items => items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? all(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
            // Labels are skipped so that a group caption with the same text as an entry is never
            // clicked.
            all(((ToolStrip)Field<object>(form, "ribbon")).Items).First(i => i.Text == text && !(i is ToolStripLabel)).PerformClick();
        }

        List<string> Load(string command, string file)
        {
            // The file path answers the load command's file dialog, and Pump waits for the load to
            // finish.
            return Answer(() => { Click(command); Pump(Idle); }, file);
        }

        /// <summary>The symbol tree as text: each node, then its loaded children in brackets.</summary>
        string Tree()
        {
            Func<TreeNodeCollection, string> show = null;
            // Each node is written as its text, followed by its loaded children in brackets when
            // it has any, for example dwarf4.elf(mod1.c,mod2.c).
            show = nodes => string.Join(",", nodes.OfType<TreeListNode>().Select(n => n.Text + (n.FirstNode != null ? "(" + show(((TreeNode)n).Nodes) + ")" : "")));
            return show(Part<TreeView>("symbolSourceTreeList").Nodes);
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // Finds the protected method taking exactly this event-args type and invokes it, so
            // the event fires as if the user had acted.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        string Prj(string name, string symbolFile)
        {
            // One ID conversion and two UBYTE measurements mapped to gu8 and gf of mod1.c;
            // symbolFile may be null for a project with no symbol file.
            Project project = new Project { Name = "P", ModuleName = "M", AssociatedFileName = symbolFile, AssociatedFiletype = LoadFileType.ELF };
            project.ConversionMethods.Add(new ConversionMethod { Name = "ID", ConversionType = ConversionType.RAT_FUNC, CoefficientB = 1, CoefficientF = 1 });
            project.Measurements.Add(new Measurement("m_gu8", "gu8", DataType.UBYTE) { OriginalName = "mod1.c|gu8", Conversion = "ID" });
            project.Measurements.Add(new Measurement("m_gf", "gf", DataType.UBYTE) { OriginalName = "mod1.c|gf", Conversion = "ID" });
            string prj = Path.Combine(dir, name);
            new XmlFileType(typeof(Project), null, "prj", "project").Save(project, prj);
            return prj;
        }

        [Fact]
        public void CommandLineHelpAndBadArguments()
        {
            foreach (string[] args in new[] { new[] { "/H" }, new[] { "/?" } })
                Assert.StartsWith("/h or /?; for help", Answer(() => Main(args)).Single());
            foreach (string[] args in new[] { new[] { "p.txt" }, new[] { "a", "b" }, new[] { "/x", "p.prj", "s.elf", "o.a2l" }, new[] { "/e", "p.prj", "o.a2l" }, new[] { "/prj", "p.prj", "s", "o", "x" } })
                Assert.Equal(new[] { "Invalid parameters" }, Answer(() => Main(args)));
        }

        /// <summary>The licence stand-ins refuse: the editor and the batch window close at once, writing nothing.</summary>
        [Fact]
        public void WithoutLicenceTheStartClosesItsWindow()
        {
            string prj = Prj("p.prj", null), a2l = Path.Combine(dir, "o.a2l");
            foreach (string[] args in new[] { new string[0], new[] { prj }, new[] { "/e", prj, DwarfTests.Data("dwarf4.elf"), a2l }, new[] { "/prj", prj, a2l } })
            {
                // Reset before every run, because each start leaves NO_LICENSE behind.
                LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
                Assert.Empty(Answer(() => Main(args)));
                Assert.Equal(LicenseType.NO_LICENSE, LicenseMgr.nLicenseType);
            }
            // Neither batch command wrote the output file.
            Assert.False(File.Exists(a2l));
        }

        [Fact]
        public void EditorOpensWithANewProject()
        {
            Assert.Empty(Start(null));
            Assert.StartsWith("ASAP2 Editor(1.3.4.0)", form.Text);
            // A new project has no path, no changes and no items, and the symbol tree is empty
            // while its panel is visible.
            Assert.True(Child.ProjectInfo.Path == null && !Child.ProjectInfo.Changed && Child.ProjectInfo.Measurements.Count == 0);
            Assert.Equal(DockVisibility.Visible, Part<DockPanel>("symbolSourcePanel").Visibility);
            Assert.Equal("", Tree());
        }

        /// <summary>A project given at the start opens with its symbol file, loaded in the background.</summary>
        [Fact]
        public void EditorOpensTheProjectGivenWithItsSymbolFile()
        {
            string prj = Prj("p.prj", DwarfTests.Data("dwarf4.elf"));
            Assert.Empty(Start(prj));
            Assert.Equal(prj, Child.ProjectInfo.Path);
            Assert.Equal(2, Part<GridView>("measurementsGridView").RowCount);
            // The background load is done by the time Start returns, so the tree shows the file
            // and both modules.
            Assert.Equal("dwarf4.elf(mod1.c,mod2.c)", Tree());
            Assert.False(Child.ProjectInfo.Changed);
        }

        [Fact]
        public void OpenAsksForTheProjectAndReportsAMissingSymbolFile()
        {
            Start(null);
            string prj = Prj("p.prj", Path.Combine(dir, "gone.elf"));
            // The file dialog comes first, then the error for the missing symbol file; the project
            // still opens and goes first in the recent list.
            Assert.Equal(new[] { "Open project", "The associated file name is invalid: " + Path.Combine(dir, "gone.elf") }, Answer(() => Click("Open"), prj, DialogResult.OK));
            Assert.Equal(prj, Child.ProjectInfo.Path);
            // Recent entries read &n, two spaces, then the path, with n counting from 1.
            Assert.Equal("&1  " + prj, Field<ToolStrip>(form, "recentProjectPopupMenu").Items[0].Text);
        }

        /// <summary>A file that isn't a project: the error, then a new empty project.</summary>
        [Fact]
        public void OpeningABrokenProjectLeavesANewOne()
        {
            string prj = Path.Combine(dir, "bad.prj");
            File.WriteAllText(prj, "<Project><Name>");
            Start(null);
            // The truncated XML makes opening fail, and the last box carries the parser's message.
            Assert.StartsWith("There is an error in XML document", Answer(() => Click("Open"), prj, DialogResult.OK).Last());
            Assert.Null(Child.ProjectInfo.Path);
        }

        [Fact]
        public void NewAsksToSaveTheChangedProjectAndKeepsTheSymbols()
        {
            Start(null);
            // Loading symbols marks the untitled project changed, which is why New asks to save.
            Load("ELF/DWARF", DwarfTests.Data("dwarf4.elf"));
            ProjectForm first = Child;
            string ask = "The project file (untitled) has changed. Do you want to save it?";
            Assert.Equal(new[] { ask }, Answer(() => Click("New"), DialogResult.Cancel));
            Assert.Same(first, Child);
            Assert.Equal(new[] { ask }, Answer(() => Click("New"), DialogResult.No));
            // No replaces the window with an unchanged new project, and the loaded symbols carry
            // over into it.
            Assert.True(first.IsDisposed && !Child.ProjectInfo.Changed);
            Assert.Equal("dwarf4.elf(mod1.c,mod2.c)", Tree());
        }

        /// <summary>Save without a path asks for one; it writes the panels' state; Save As asks again and remembers the file.</summary>
        [Fact]
        public void SaveAndSaveAsWriteTheProjectWithItsDisplay()
        {
            Start(null);
            string prj = Path.Combine(dir, "a.prj"), other = Path.Combine(dir, "b.prj");
            // The first Save asks for a path. After the symbol panel is closed, a second Save
            // writes without asking and records the panel as Hidden.
            Assert.Equal(new[] { "Save project" }, Answer(() => Click("Save"), prj));
            Part<DockPanel>("symbolSourcePanel").Close();
            Assert.Empty(Answer(() => Click("Save")));
            Assert.Contains("<SymbolSourcePanelVisable>Hidden</SymbolSourcePanelVisable>", File.ReadAllText(prj));
            Assert.Equal(new[] { "Save project" }, Answer(() => Click("Save As"), other));
            Assert.True(File.Exists(other) && Child.ProjectInfo.Path == other && !Child.ProjectInfo.Changed);
            // Save As stores the path in the registry under ProjectDirectory and puts it first in
            // the recent list.
            Assert.Equal(other, OperateRegistry.ReadA2lRegistryValue("ProjectDirectory"));
            Assert.Equal("&1  " + other, Field<ToolStrip>(form, "recentProjectPopupMenu").Items[0].Text);
        }

        [Fact]
        public void ExitAsksToSaveTheChangedProject()
        {
            Start(null);
            Child.ProjectInfo.Changed = true;
            // Cancel keeps the window open, and No closes it without saving.
            Assert.Single(Answer(() => Click("Exit"), DialogResult.Cancel));
            Assert.True(form.Visible);
            Assert.Single(Answer(() => Click("Exit"), DialogResult.No));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void RecentProjectOpensAgain()
        {
            string first = Prj("a.prj", null), second = Prj("b.prj", null);
            Start(first);
            Answer(() => Click("Open"), second);
            // After second is opened, first is the second recent entry, and clicking it reopens
            // first without a dialog.
            Answer(() => Click("&2  " + first));
            Assert.Equal(first, Child.ProjectInfo.Path);
        }

        [Theory]
        [InlineData("IEEE-695", ".695", LoadFileType.IEEE695, "main")]
        [InlineData("IEEE-695", ".abs", LoadFileType.IEEE695, "main")]
        [InlineData("ELF/DWARF", "dwarf4.elf", LoadFileType.ELF, "mod1.c,mod2.c")]
        [InlineData("TI COFF/DWARF", "ti.out", LoadFileType.COFF, "mod1.c,mod2.c")]
        [InlineData("KEIL 166", ".map", LoadFileType.KEIL166, "K166SymbolTable")]
        [InlineData("OMF 166", ".obj", LoadFileType.OMF166, "main")]
        public void EachSymbolFileLoadsFromTheRibbon(string command, string kind, LoadFileType type, string modules)
        {
            // Kinds starting with a dot are generated into the test directory by SymbolFileTests;
            // the others are test data files.
            string file = kind.StartsWith(".") ? Path.Combine(dir, "s" + kind) : DwarfTests.Data(kind);
            if (kind.StartsWith(".")) File.WriteAllBytes(file, SymbolFileTests.SymbolFile(kind));
            Start(null);
            BarEditItem progress = Field<BarEditItem>(form, "progressBarEdit");
            string shown = null;
            // The caption and visibility are read right after the click, while loading is still
            // under way; after Idle the bar must be hidden.
            Answer(() => { Click(command); shown = progress.Caption + progress.Visibility; Pump(Idle); }, file);
            Assert.Equal("Loading symbols" + BarItemVisibility.Always, shown);
            Assert.Equal(BarItemVisibility.Never, progress.Visibility);
            Assert.Equal(Path.GetFileName(file) + "(" + modules + ")", Tree());
            // Loading records the file and its type in the project, marks it changed and adds the
            // file to the recent symbol files.
            Assert.True(Child.ProjectInfo.AssociatedFileName == file && Child.ProjectInfo.AssociatedFiletype == type && Child.ProjectInfo.Changed);
            Assert.Equal("&1  " + file, Field<ToolStrip>(form, "recentMapfilesPopmenu").Items[0].Text);
        }

        [Fact]
        public void ASymbolFileThatFailsToLoadIsReported()
        {
            Start(null);
            string file = Path.Combine(dir, "a.elf");
            File.WriteAllText(file, "not a symbol file");
            // The dialog title, then the failure box; nothing loads and the project stays
            // unchanged.
            Assert.Equal(new[] { "Load Symbols From ELF File", "Failed to Load ELF/DWARF file " }, Load("ELF/DWARF", file));
            Assert.Equal("", Tree());
            Assert.False(form.SymbolsLoaded || Child.ProjectInfo.Changed);
        }

        [Fact]
        public void RecentSymbolFileLoadsAgainWithItsType()
        {
            Start(null);
            Load("TI COFF/DWARF", DwarfTests.Data("ti.out"));
            // Yes to closing the panel unloads the symbols, and the recent entry then loads the
            // file again with the COFF type.
            Answer(() => Part<DockPanel>("symbolSourcePanel").Close(), DialogResult.Yes);
            Answer(() => { Click("&1  " + DwarfTests.Data("ti.out")); Pump(Idle); });
            Assert.True(form.SymbolsLoaded && Child.ProjectInfo.AssociatedFiletype == LoadFileType.COFF);
        }

        [Fact]
        public void ClosingTheSymbolPanelAsksThenUnloads()
        {
            Start(null);
            DockPanel panel = Part<DockPanel>("symbolSourcePanel");
            Load("ELF/DWARF", DwarfTests.Data("dwarf4.elf"));
            // No keeps the symbols and the panel; Yes unloads them, hides the panel and clears the
            // project's Symbols.
            Assert.Equal(new[] { "Are you sure to close the current map file" }, Answer(() => panel.Close(), DialogResult.No));
            Assert.True(form.SymbolsLoaded && panel.Visibility == DockVisibility.Visible);
            Answer(() => panel.Close(), DialogResult.Yes);
            Assert.True(!form.SymbolsLoaded && panel.Visibility == DockVisibility.Hidden && Child.ProjectInfo.Symbols == null);
        }

        [Fact]
        public void FilterCaseSortModeAndExpandChangeTheTree()
        {
            Start(null);
            Load("ELF/DWARF", DwarfTests.Data("dwarf4.elf"));
            TreeNode mod1 = Part<TreeView>("symbolSourceTreeList").Nodes[0].Nodes[0];
            // Expanding mod1.c loads its children into the tree.
            mod1.Expand();
            Assert.Equal("dwarf4.elf(mod1.c(gu8,gs8,gstate {enum },gf,arr[4],mat[2][3],grec,gun,vcl),mod2.c)", Tree());
            mod1.Nodes.Cast<TreeNode>().First(n => n.Text == "grec").Expand();
            Assert.Contains(",grec(x,y,f1{BitField:start_0|size_3},f2{BitField:start_3|size_5},d),", Tree());

            Control filter = Part<Control>("filterEditBox");
            // Only Enter applies the filter; typing leaves the tree as it was.
            Action enter = () => Raise(filter, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            string all = Tree();
            filter.Text = "U";
            Raise(filter, "OnKeyDown", new KeyEventArgs(Keys.U));
            Assert.Equal(all, Tree());
            enter();
            // Matching ignores case by default, so U finds every node whose text contains u, in
            // both modules.
            Assert.Equal("dwarf4.elf(mod1.c(gu8,gstate {enum },gun),mod2.c(counter))", Tree());
            Part<CheckBox>("nocaseCheckEdit").Checked = false;
            enter();
            // With case counted, uppercase U matches nothing.
            Assert.Equal("", Tree());
            filter.Text = "o";
            // The mode button lists the matches flat, without file or module nodes, and the sort
            // button orders them by name.
            Part<Button>("modeButton").PerformClick();
            Assert.Equal("other[2],counter", Tree());
            Part<Button>("sortButton").PerformClick();
            Assert.Equal("counter,other[2]", Tree());
            filter.Text = "";
            Part<Button>("modeButton").PerformClick();
            // An empty filter, with the mode switched back, restores the full tree.
            Assert.Equal("dwarf4.elf(mod1.c,mod2.c)", Tree());
        }

        [Fact]
        public void DoubleClickingASymbolSelectsItsItem()
        {
            Start(Prj("p.prj", DwarfTests.Data("dwarf4.elf")));
            TreeView tree = Part<TreeView>("symbolSourceTreeList");
            tree.Nodes[0].Nodes[0].Expand();
            TreeNode gf = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "gf");
            // The mouse down inside gf's bounds picks that node before the double click, which
            // selects m_gf's row, index 1.
            Raise(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, gf.Bounds.X + 2, gf.Bounds.Y + 2, 0));
            Raise(tree, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(new[] { 1 }, Part<GridView>("measurementsGridView").GetSelectedRows());
        }
    }
}
