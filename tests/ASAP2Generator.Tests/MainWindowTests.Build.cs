/*
 * Drives the main window through its controls to check symbols dropped into the grids, the enum
 * association panel, Build All and Generate with their record layout prompts, A2L import,
 * double-clicks on messages and the About box. Small projects are built in memory and saved as XML
 * project files in the test folder, then opened, so each test starts from a known state. Each user
 * action runs through Answer, which is handed the replies for the dialogs the action raises and
 * returns those dialogs' texts. The asserts then check both the prompts shown and the grid or
 * project state that follows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ASAP2Generator.Ieee695;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using GarraLix.Documents;
using Xunit;

namespace ASAP2Generator.Tests
{
    /// <summary>Symbols dragged into the grids, the enum association, Build All, Generate, Import, the messages and About.</summary>
    public partial class MainWindowTests
    {
        /// <summary>The symbol tree's node showing this text, its modules expanded.</summary>
        TreeNode Node(string text)
        {
            // The first root is the loaded file and its children are modules; expanding each
            // module shows its symbol nodes for the search below.
            TreeNode file = Part<TreeView>("symbolSourceTreeList").Nodes[0];
            foreach (TreeNode module in file.Nodes) module.Expand();
            // Only modules and their direct children are searched, so the text can name a module
            // such as mod1.c or a symbol such as gu8; First throws when nothing matches, which
            // fails the test.
            return file.Nodes.Cast<TreeNode>().SelectMany(m => new[] { m }.Concat(m.Nodes.Cast<TreeNode>())).First(n => n.Text == text);
        }

        /// <summary>Selects the symbol with a click and drops the tree's selection on the grid, as the tree's drag hands it on.</summary>
        List<string> Drop(string grid, string symbol, params object[] answers)
        {
            TreeList tree = Part<TreeList>("symbolSourceTreeList");
            TreeNode node = Node(symbol);
            node.EnsureVisible();
            // A left click two pixels inside the node's bounds selects it, so the tree's Selection
            // holds this symbol when the drop data is built next.
            Raise(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
            DragEventArgs drop = new DragEventArgs(new DataObject(tree.Selection), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            // The list returned holds the texts of the dialogs the drop raised, each answered in
            // turn from answers.
            return Answer(() => Raise(Part<Control>(grid), "OnDragDrop", drop), answers);
        }

        /// <summary>The Messages panel's lines.</summary>
        IEnumerable<string> Messages { get { return ((List<GarraLix.UserMessages.UserMessage>)Field<GridControl>(form, "messagesGridControl").DataSource).Select(m => m.Text); } }

        /// <summary>An answer that clicks the window's button showing this text.</summary>
        static Action<Form> Press(string button)
        {
            // Declared before it is assigned, so the lambda can call itself and reach controls
            // nested at any depth in the box.
            Func<Control, IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
            // First throws when no button has that caption, so a wrong caption fails the test
            // instead of pressing nothing.
            return box => all(box).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        string Saved(Project project)
        {
            // Every call writes the same b.prj, so a later save replaces an earlier one.
            string prj = Path.Combine(dir, "b.prj");
            new XmlFileType(typeof(Project), null, "prj", "project").Save(project, prj);
            return prj;
        }

        /// <summary>A named project with these UWORD characteristics and the UBYTE record layout "RL".</summary>
        string Layouts(params string[] deposits)
        {
            Project project = new Project { Name = "P", ModuleName = "M" };
            // In the rational function with only B and F set to 1, the physical value equals the
            // raw value; each characteristic below refers to this ID.
            project.ConversionMethods.Add(new ConversionMethod { Name = "ID", ConversionType = ConversionType.RAT_FUNC, CoefficientB = 1, CoefficientF = 1 });
            // The UBYTE layout RL does not suit the UWORD characteristics, and Build All reports a
            // deposit of RL as a warning.
            project.RecordLayouts.Add(new RecordLayout { Name = "RL", FunctionValues = new FunctionValuesRecordLayoutElement { DataType = DataType.UBYTE } });
            // One characteristic per deposit, named c0, c1 and so on; a null deposit or an unknown
            // one such as none counts as a record layout error.
            for (int i = 0; i < deposits.Length; i++)
                project.Characteristics.Add(new Characteristic("c" + i, "c" + i, CharacteristicType.VALUE, DataType.UWORD) { Conversion = "ID", Deposit = deposits[i] });
            return Saved(project);
        }

        [Fact]
        public void DroppingOneSymbolOpensItsDialogAndSeveralComeInAtOnce()
        {
            Start(null);
            Load("ELF/DWARF", DwarfTests.Data("dwarf4.elf"));
            // Dropping a single symbol opens its creation dialog, and with no reply given, none of
            // these three drops adds an item, as the sum checks.
            Assert.Equal(new[] { "Create New Characteristic" }, Drop("characteristicsGridControl", "gu8"));
            Assert.Equal(new[] { "Create New Axis" }, Drop("axesGridControl", "arr[4]"));
            Assert.Equal(new[] { "Create New Conversion Table" }, Drop("verbalConversionTablesGridControl", "gstate {enum }"));
            Assert.True(Child.ProjectInfo.Characteristics.Count + Child.ProjectInfo.AxisPoints.Count + Child.ProjectInfo.VerbalConversionTables.Count == 0);
            // Answered with OK, the measurement dialog adds exactly one row.
            Assert.Equal(new[] { "Create New Measurement" }, Drop("measurementsGridControl", "gu8", DialogResult.OK));
            Assert.Equal(1, Part<GridView>("measurementsGridView").RowCount);

            // The whole module: gu8, already in, is left out; gf, of a size the program takes
            // for no type, goes to Messages; the others come in without a dialog.
            ((SimpleType)((Variable)Node("gf").Tag).UnderlyingType).Size = 24;
            Assert.Empty(Drop("measurementsGridControl", "mod1.c"));
            Assert.Equal(new[] { "Unsupported float data size (24 bits): mod1.c_gf" }, Messages);
            Assert.Equal(24, Part<GridView>("measurementsGridView").RowCount);
            Assert.Single(Child.ProjectInfo.Measurements, m => m.Name == "mod1.c_gu8");
            Assert.DoesNotContain(Child.ProjectInfo.Measurements, m => m.Name == "mod1.c_gf");
        }

        [Fact]
        public void EnumAssociationNamesArrayElementsByTheConstants()
        {
            Start(null);
            Click("Enum  Association");
            // With no map file loaded, apply warns and the panel is hidden.
            Assert.Equal(new[] { "No map file,please load map file first" }, Answer(() => Part<Button>("okEnumButton").PerformClick()));
            Assert.False(Child.EnumAssociationPanelVisible);

            Load("ELF/DWARF", DwarfTests.Data("dwarf4.elf"));
            Click("Enum  Association");
            Button apply = Part<Button>("okEnumButton"), cancel = Part<Button>("enumCancelButton");
            // The first drop of arr[4] adds a row without any dialog, and a second drop of the
            // same array is refused as a duplicate.
            Assert.Empty(Drop("enumGridControl", "arr[4]"));
            Assert.Equal(new[] { "Array name \" arr \" is already existed" }, Drop("enumGridControl", "arr[4]"));
            Assert.Equal(new[] { "\"arr\": Enum name can not be empty" }, Answer(apply.PerformClick));
            // Row 0, column 1 holds the enum name, and giving it state_t lets apply succeed.
            Part<DataGridView>("enumGridControl")[1, 0].Value = "state_t";
            Assert.Equal(new[] { "Successfully applied the association " }, Answer(apply.PerformClick));
            Node("arr[4]").Expand();
            // Once applied, element 0 shows the constant name OFF from state_t while elements 1 to
            // 3 keep their arr._n names.
            Assert.Contains("arr[4](OFF,arr._1,arr._2,arr._3)", Tree());
            Assert.Equal(new[] { "Successfully canceled the association " }, Answer(cancel.PerformClick));
            Node("arr[4]").Expand();
            // Cancelling puts back the index names for every element.
            Assert.Contains("arr[4](arr._0,arr._1,arr._2,arr._3)", Tree());
        }

        [Fact]
        public void BuildAllListsTheProblemsAndOffersTheLayoutFixes()
        {
            // An empty project name, an empty module name and no items make the three errors.
            Start(Saved(new Project { Name = "", ModuleName = "" }));
            Click("Build All");
            Assert.Equal(new[] { "error: Project name is missing.", "error: Module name is missing.", "error: No measurements or characteristics in the project.",
                "---------Builder completed,there are 3 errors,0 warnings in the project--------" }, Messages);

            // Errors: "Yes to All" fixes both after one prompt; the warning is kept with "No".
            Answer(() => Click("Open"), Layouts(null, "none", "RL"));
            // Worked count: c0 with no deposit and c1 with none are the 2 errors, and c2 on RL is
            // the 1 warning; Yes to All fixes both errors, No keeps the warning, and OK closes the
            // summary.
            Assert.Equal(new[] { "Record Layout Errors", "Record Layout Warnings",
                "There are 2 record layout errors and 1 warnings need to be fixed,Fixed 2 errors and 0 warnings. \r\nPlease Rebuild the whole project again" },
                Answer(() => Click("Build All"), Press("Yes to All"), Press("No"), DialogResult.OK));
            // Four lines: the three problems and the completion line.
            Assert.Equal(4, Messages.Count());
            Assert.EndsWith("there are 2 errors,1 warnings in the project--------", Messages.Last());
            Assert.Equal("__UWORD_S,__UWORD_S,RL", string.Join(",", Child.ProjectInfo.Characteristics.Select(c => c.Deposit)));

            // Cancel stops the fixes, with no summary.
            Assert.Equal(new[] { "Record Layout Warnings" }, Answer(() => Click("Build All"), Press("Cancel")));
            Assert.Equal("RL", Child.ProjectInfo.Characteristics[2].Deposit);
        }

        /// <summary>Errors stop it before the file is asked for; warnings ask first.</summary>
        [Fact]
        public void GenerateBuildsThenWritesTheChosenFile()
        {
            string a2l = Path.Combine(dir, "o.a2l");
            Start(Saved(new Project { Name = "", ModuleName = "" }));
            // The three errors stop Generate before any dialog appears.
            Assert.Empty(Answer(() => Click("Generate")));
            Assert.EndsWith("there are 3 errors,0 warnings in the project--------", Messages.Last());
            Answer(() => Click("Open"), Layouts("RL"));
            // The single warning raises a question first, and No ends the run before the save
            // dialog.
            Assert.Equal(new[] { "There are 1 warnings in the project!\r\nWould you like to Generate anyway?" }, Answer(() => Click("Generate"), DialogResult.No));

            Answer(() => Click("Open"), Prj("p.prj", null));
            // This project builds without problems, so Generate goes straight to the save dialog,
            // answered with the path a2l, and then shows the success box.
            Assert.Equal(new[] { "Generate ASAP2 File", "Successfully generated the ASAP2 file to " + a2l }, Answer(() => Click("Generate"), a2l, DialogResult.OK));
            Assert.Contains("/begin MEASUREMENT m_gf", File.ReadAllText(a2l));
        }

        [Fact]
        public void ImportMergesTheFileAskingAboutDuplicates()
        {
            Start(Prj("p.prj", null));
            string a2l = ImportA2LTests.WriteA2l(ImportA2LTests.HandWritten, dir);
            // The questions beginning with Do you want are answered No and left out of the
            // compared texts, and the import brings the measurements grid to four rows.
            Assert.Equal(new[] { "Import A2L file", "Successfully imported the a2l file " }, Answer(() => Click("Import"), a2l, DialogResult.No, DialogResult.No, DialogResult.OK).Where(t => !t.StartsWith("Do you want")));
            Assert.Equal(4, Part<GridView>("measurementsGridView").RowCount);
            Assert.Equal(2, Part<GridView>("characteristicsGridView").RowCount);
            // Importing keeps the project name P and marks the project as changed.
            Assert.True(Child.ProjectInfo.Name == "P" && Child.ProjectInfo.Changed);

            Assert.Equal(new[] { "Import A2L file", "Duplication RecordLayout", "Successfully imported the a2l file " },
                Answer(() => Click("Import"), a2l, DialogResult.No, DialogResult.No, Press("Yes to All"), DialogResult.OK).Where(t => !t.StartsWith("Do you want")));
            // Still four rows, so the measurements already present are not added twice.
            Assert.Equal(4, Part<GridView>("measurementsGridView").RowCount);
            // A project file is not an A2L file, so the import fails.
            Assert.Equal(new[] { "Import A2L file", "Failed to import the a2l file" }, Answer(() => Click("Import"), Prj("q.prj", null), DialogResult.OK));
        }

        [Fact]
        public void DoubleClickingAMessageSelectsItsItem()
        {
            Start(Layouts("RL", "none"));
            // Both prompts are answered No, so nothing is fixed and the messages keep one line per
            // problem plus the completion line.
            Answer(() => Click("Build All"), Press("No"), Press("No"));
            GridControl messages = Field<GridControl>(form, "messagesGridControl");
            // The selection is cleared first, so only the given row is selected when the
            // double-click handler reads it.
            Action<int> doubleClick = row => { messages.ClearSelection(); messages.Rows[row].Selected = true; Raise(messages, "OnDoubleClick", EventArgs.Empty); };
            // Message row 1 switches to the characteristics tab and selects grid row 1, the
            // characteristic that line is about.
            doubleClick(1);
            Assert.Same(Part<XtraTabPage>("characteristicsTabPage"), Part<XtraTabControl>("tabControl").SelectedTabPage);
            Assert.Equal(new[] { 1 }, Part<GridView>("characteristicsGridView").GetSelectedRows());
            // Row 2 is the completion line, which names no item, so the selection stays where it
            // was.
            doubleClick(2);
            Assert.Equal(new[] { 1 }, Part<GridView>("characteristicsGridView").GetSelectedRows());
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            Start(null);
            string version = null;
            // The label is read before OK is pressed, while the box is still open.
            Assert.Equal(new[] { "About" }, Answer(() => Click("About"), (Action<Form>)(box => { version = Field<Label>(box, "versionLabel").Text; Press("OK")(box); })));
            Assert.Equal("(1.3.4.0)", version);
        }
    }
}
