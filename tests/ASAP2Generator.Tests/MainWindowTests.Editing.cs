/*
 * Drives the project window's editing commands from end to end. Each test opens a saved project
 * through Start and shows a grid tab with Show. It then triggers a command through the ribbon's
 * Click or the context menu's Menu, answers the resulting modal windows through Answer, and checks
 * the project model and the grids. All helpers share the form opened by Start and reach private
 * controls by field name through Part and Field, so renaming those fields breaks the tests. Show
 * has to come before Click or Menu because the commands act on the shown grid's selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using GarraLix.Documents;
using Xunit;

namespace ASAP2Generator.Tests
{
    /// <summary>
    /// The project window's editing jobs: project settings, create, edit, the group panel, delete,
    /// copy and paste, select all, go to group, move, the column chooser and help, through the
    /// ribbon and the grids' context menu.
    /// </summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// Indexes into gridViewAry and into the per-tab arrays in the tests below, so every lookup
        /// depends on this order.
        /// </summary>
        const int Measurements = 0, Characteristics = 1, Axes = 2, Methods = 3, Tables = 4, RecordLayouts = 5, Groups = 6;

        /// <summary>A project on dwarf4.elf: two measurements, a characteristic, a group G holding m_gu8.</summary>
        string Editable()
        {
            // Starts from Prj's two measurements and ID conversion, then reopens that file to add
            // the characteristic and group G and saves again, so G references m_gu8 exactly once.
            string prj = Prj("e.prj", DwarfTests.Data("dwarf4.elf"));
            XmlFileType type = new XmlFileType(typeof(Project), null, "prj", "project");
            Project project = (Project)type.Open(prj);
            project.Characteristics.Add(new Characteristic("c_gs8", "gs8", CharacteristicType.VALUE, DataType.SBYTE) { OriginalName = "mod1.c|gs8", Conversion = "ID" });
            Group group = new Group("G");
            group.RefMeasurements.Add(new GroupElement("m_gu8"));
            project.Groups.Add(group);
            type.Save(project, prj);
            return prj;
        }

        /// <summary>
        /// gridViewAry holds one GridView per tab, indexed by the tab constants.
        /// </summary>
        GridView View(int tab) { return Part<GridView[]>("gridViewAry")[tab]; }

        /// <summary>Shows the grid's tab, clicks these rows into the selection and waits for the ribbon to follow.</summary>
        GridView Show(int tab, params int[] rows)
        {
            // Walks up the grid's parents until it reaches the tab page holding it, since the grid
            // can sit inside other containers on that page.
            GridView view = View(tab);
            Control page = view.GridControl;
            while (!(page is XtraTabPage)) page = page.Parent;
            Part<XtraTabControl>("tabControl").SelectedTabPage = (XtraTabPage)page;
            view.GridControl.Focus();
            // Clearing first makes the selection hold exactly the given rows; with no rows,
            // nothing is selected.
            view.ClearSelection();
            foreach (int row in rows) view.SelectRow(row);
            // Waits until Edit is enabled exactly when rows were given: Show(Measurements, 0, 1)
            // waits for true and Show(Groups) waits for false, so the next command sees a ribbon
            // that matches the selection.
            Pump(() => Field<BarItem>(form, "editBarButtonItem").Enabled == rows.Length > 0);
            return view;
        }

        /// <summary>Opens the grids' context menu, as a right click does, and clicks this entry.</summary>
        void Menu(string text)
        {
            // Showing the menu raises its opening events as a right click would, which settles
            // which entries are enabled; closing it at once leaves only the entry's click to run.
            ContextMenuStrip menu = Part<ContextMenuStrip>("projectGridPopupmenu");
            menu.Show(form, Point.Empty);
            menu.Close();
            // First throws unless an entry shows exactly this text, so the captions must match in
            // case, for example Select all here versus the ribbon's Select All.
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        /// <summary>Answers a property dialog: gives the name (when not null) and presses OK.</summary>
        static Action<Form> Ok(string name, string control = "nameEdit", string button = "okButton")
        {
            // Returned as an Action<Form> so that Answer treats it as the reply to the next modal
            // window, not as a DialogResult or a file path.
            return dialog =>
            {
                // Null leaves the field as the dialog filled it, which the move test uses to
                // accept the proposed name.
                if (name != null) Field<Control>(dialog, control).Text = name;
                Field<Button>(dialog, button).PerformClick();
            };
        }

        [Fact]
        public void ProjectSettingsMoveTheAddressesByTheGlobalOffset()
        {
            Start(Prj("p.prj", DwarfTests.Data("dwarf4.elf")));
            Measurement gu8 = Child.ProjectInfo.Measurements[0];
            int address = gu8.Address;
            // Cancel closes the single settings dialog and must leave the project unchanged.
            Assert.Single(Answer(() => Click("Project Settings"), DialogResult.Cancel));
            Assert.False(Child.ProjectInfo.Changed);
            // OK with 0x100 in the offset field shifts each address, so an address A becomes A +
            // 0x100 and the project is marked changed.
            Answer(() => Click("Project Settings"), Ok("0x100", "globalOffsetEdit"));
            Assert.True(Child.ProjectInfo.Changed && Child.ProjectInfo.GlobalOffsetAddress == 0x100);
            Assert.Equal(address + 0x100, gu8.Address);
        }

        /// <summary>Create on each tab: the ribbon or the context menu opens the tab's dialog, OK adds the item; on Groups the group panel opens.</summary>
        [Fact]
        public void CreateAddsAnItemOnEachTab()
        {
            Start(Editable());
            Project project = Child.ProjectInfo;
            // The collections are in tab-constant order, so lists[tab] is what that tab's grid
            // shows. Groups has no entry because Create there opens the panel instead of a dialog.
            var lists = new System.Collections.IList[] { project.Measurements, project.Characteristics, project.AxisPoints, project.ConversionMethods, project.VerbalConversionTables, project.RecordLayouts };
            List<string> titles = new List<string>();
            for (int tab = Measurements; tab <= RecordLayouts; tab++)
            {
                Show(tab);
                int count = lists[tab].Count;
                // Even tabs go through the ribbon and odd tabs through the context menu, so both
                // routes are covered. Each OK names the item n plus the tab index, for example n3
                // on Methods.
                titles.AddRange(Answer(() => { if (tab % 2 == 0) Click("Create"); else Menu("Create"); }, Ok("n" + tab)));
                Assert.Equal(count + 1, lists[tab].Count);
                Assert.Equal(count + 1, View(tab).RowCount);
            }
            // The dialog titles, collected in tab order, show that each tab opened its own dialog.
            Assert.Equal(new[] { "Create New Measurement", "Create New Characteristic", "Create New Axis", "Create New Conversion Method", "Create New Conversion Table", "Create New Record Layout" }, titles);
            Show(Groups);
            // On Groups, Create shows the group panel with an empty name rather than a modal
            // dialog, so no Answer is needed.
            Click("Create");
            Assert.True(Part<Control>("groupDockPanel").Visible);
            Assert.Equal("", Part<Control>("groupNameEdit").Text);
        }

        [Fact]
        public void EditOpensTheDialogOfTheSelectedItems()
        {
            Start(Editable());
            Project project = Child.ProjectInfo;
            Show(Measurements, 0);
            // Renaming m_gu8 to m_speed must also rename G's reference to it.
            Assert.Equal(new[] { "Measurement Properties" }, Answer(() => Click("Edit"), Ok("m_speed")));
            Assert.Equal("m_speed", project.Groups[0].RefMeasurements.Single().Name);
            Show(Measurements, 0, 1);
            // With two rows selected, one dialog edits both, and the long identifier set there
            // goes to each measurement.
            Answer(() => Menu("Edit"), Ok("both", "longIdentifierEdit"));
            Assert.Equal(new[] { "both", "both" }, project.Measurements.Select(m => m.LongIdentifier));
            // Clearing Changed lets the next check show that a cancelled dialog alone leaves the
            // project unchanged.
            project.Changed = false;
            Show(Methods, 0);
            // Invokes the grid's protected OnDoubleClick, the path a double click takes, which
            // opens the selected method's dialog.
            Assert.Equal(new[] { "Conversion Method Properties" }, Answer(() => Raise(View(Methods).GridControl, "OnDoubleClick", EventArgs.Empty), DialogResult.Cancel));
            Assert.False(project.Changed);
        }

        void DropOn(string grid, object items)
        {
            // Wraps the items in a DataObject and passes it to the control's protected OnDragDrop,
            // as a drop allowing Copy would. The items may repeat or may not belong to the
            // project.
            Raise(Part<Control>(grid), "OnDragDrop", new DragEventArgs(new DataObject(items), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>
        /// The group panel refuses a bad name, then applies the new group with its dropped
        /// references (one deleted again), counted into the items' InGroup; Cancel or closing the
        /// panel keeps the group as it was; a rename follows into the groups holding it.
        /// </summary>
        [Fact]
        public void GroupPanelChecksAndAppliesTheGroup()
        {
            Start(Editable());
            Project project = Child.ProjectInfo;
            Group g = project.Groups[0];
            DockPanel panel = Part<DockPanel>("groupDockPanel");
            Control name = Part<Control>("groupNameEdit");
            // apply types the name into the panel, presses its OK button and returns the message
            // boxes raised, so an empty list means the group was accepted.
            Func<string, List<string>> apply = text => { name.Text = text; return Answer(() => Part<Button>("groupOKButton").PerformClick()); };
            Show(Groups);
            Click("Create");
            // The blank name, the name starting with a digit and G's own name are rejected in
            // turn, and the panel stays open for the next try.
            Assert.Equal(new[] { "Group name can not be empty" }, apply(" "));
            Assert.Equal(new[] { "Group name must be an identifier or identifier path separated by decimal points." }, apply("1H"));
            Assert.Equal(new[] { "Group name must be unique within the project." }, apply("G"));
            // While the panel holds an unapplied group, another Create is refused.
            Assert.Equal(new[] { "Please close the current group first" }, Answer(() => Click("Create")));
            // Drops m_gf twice and m_gu8 once. Deleting row 1 must leave only m_gf, which holds
            // only if the duplicate was kept out so that row 1 is m_gu8.
            DropOn("refMeasurementGridControl", new[] { project.Measurements[1], project.Measurements[1], project.Measurements[0] });
            GridView refs = Part<GridView>("groupRefMeasurementGridView");
            refs.GridControl.Focus();
            refs.ClearSelection();
            refs.SelectRow(1);
            // Delete applies to the focused reference grid once it has a selection, so the test
            // waits for the ribbon item to be enabled.
            Pump(() => Field<BarItem>(form, "deleteBarButtonItem").Enabled);
            Assert.Equal(new[] { "Delete the selected refMeasurements?" }, Answer(() => Click("Delete"), DialogResult.Yes));
            DropOn("refCharacteristicsGridControl", project.Characteristics.ToArray());
            // At this point the project's groups are only G, so G becomes the sub-group of the new
            // group.
            DropOn("subGroupGridControl", project.Groups.ToArray());
            Part<Control>("groupDescriptionMemo").Text = "about H";
            Part<CheckBox>("groupRootCheck").Checked = true;
            // An accepted name applies the group and hides the panel.
            Assert.Empty(apply("H"));
            Assert.Equal(DockVisibility.Hidden, panel.Visibility);
            Group h = project.Groups[1];
            Assert.Equal("H,about H,True,m_gf,c_gs8,G", string.Join(",", h.Name, h.Description, h.Root, h.RefMeasurements.Single().Name, h.RefCharacteristis.Single().Name, h.SubGroups.Single().Name));
            // InGroup counts the groups that reference an item, so m_gf, c_gs8 and G are each
            // referenced once, by H.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { project.Measurements[1].InGroup, project.Characteristics[0].InGroup, g.InGroup });

            Show(Groups, 0);
            // Edit loads G into the panel. Renaming it to X and cancelling must leave G's name
            // alone, which is checked after K is created.
            Click("Edit");
            Assert.Equal("G", name.Text);
            name.Text = "X";
            Part<Button>("groupCancelButton").PerformClick();
            // The double click reopens G, and closing the panel itself also discards the edit.
            Raise(View(Groups).GridControl, "OnDoubleClick", EventArgs.Empty);
            panel.Close();
            Click("Create");
            // Making G a sub-group of K as well raises its InGroup from 1 to 2.
            DropOn("subGroupGridControl", new[] { g });
            Assert.Empty(apply("K"));
            Assert.Equal("G", g.Name);
            Assert.Equal(2, g.InGroup);
            Show(Groups, 0);
            Click("Edit");
            // Renaming G to G1 must update the sub-group references held by both H and K.
            Assert.Empty(apply("G1"));
            Assert.Equal(new[] { "G1", "G1" }, project.Groups.Skip(1).Select(x => x.SubGroups.Single().Name));
            Show(Groups, 1);
            Click("Edit");
            // A dropped measurement that is not in the project blocks applying H and keeps the
            // panel visible.
            DropOn("refMeasurementGridControl", new[] { new Measurement("ghost", "ghost", DataType.UBYTE) });
            Assert.Equal(new[] { "Measurement 'ghost' does not exist, Please delete it first " }, apply("H"));
            Assert.Equal(DockVisibility.Visible, panel.Visibility);
            Show(Groups, 0, 1);
            // Edit refuses two selected groups because the panel holds one group at a time.
            Assert.Equal(new[] { "Only one group is allowed to be edited" }, Answer(() => Click("Edit")));
        }

        [Fact]
        public void DeleteAsksThenRemovesTheItemsAndTheirGroupReferences()
        {
            Start(Editable());
            Project project = Child.ProjectInfo;
            Show(Measurements, 0, 1);
            // No keeps both measurements and leaves the project unchanged.
            Assert.Equal(new[] { "Delete the selected measurements?" }, Answer(() => Click("Delete"), DialogResult.No));
            Assert.Equal(2, project.Measurements.Count);
            Assert.False(project.Changed);
            Show(Measurements, 0, 1);
            // Yes removes the measurements from the list, the grid and G's references, and marks
            // the project changed.
            Answer(() => Menu("Delete"), DialogResult.Yes);
            Assert.Empty(project.Measurements);
            Assert.Equal(0, View(Measurements).RowCount);
            Assert.Empty(project.Groups[0].RefMeasurements);
            Assert.True(project.Changed);
        }

        /// <summary>
        /// Copies go through the clipboard under the item type's format and are added as new,
        /// manual items; an item and its copy, of one name, can be edited together.
        /// </summary>
        [Fact]
        public void CopyAndPasteAddCopiesOfTheSelectedItems()
        {
            Start(Editable());
            Project project = Child.ProjectInfo;
            Show(Measurements, 1);
            Click("Copy");
            Assert.True(Clipboard.ContainsData("ASAP2Generator.Measurements"));
            // Waits for Paste to become enabled before using it from the menu.
            Pump(() => Field<BarItem>(form, "pasteBarButtonItem").Enabled);
            Menu("Paste");
            Measurement copy = project.Measurements.Last();
            Assert.Equal(3, View(Measurements).RowCount);
            Assert.NotSame(project.Measurements[1], copy);
            // The copy keeps the name m_gf but is a separate object, marked manual and without a
            // KeyName, while the original stays unmarked.
            Assert.True(copy.Name == "m_gf" && copy.ManualFlag && copy.KeyName == null);
            Assert.False(project.Measurements[1].ManualFlag);
            // The original and its copy share a name, and selecting both still opens one
            // properties dialog.
            Show(Measurements, 1, 2);
            Assert.Equal(new[] { "Measurement Properties" }, Answer(() => Click("Edit"), DialogResult.Cancel));
            Show(Groups, 0);
            // The pasted copy of G also references m_gu8, which raises that measurement's InGroup
            // to 2.
            Menu("Copy");
            Pump(() => Field<BarItem>(form, "pasteBarButtonItem").Enabled);
            Click("Paste");
            Assert.Equal(2, project.Groups.Count);
            Assert.Equal(2, project.Measurements[0].InGroup);
        }

        [Fact]
        public void ChangingTheTabFocusesItsGrid()
        {
            Start(Editable());
            // Only the page is selected, without Show, so any focus seen comes from the tab change
            // itself.
            Part<XtraTabControl>("tabControl").SelectedTabPage = Part<XtraTabPage>("axisptsTabPage");
            Pump(() => View(Axes).GridControl.Focused);
        }

        [Fact]
        public void SelectAllSelectsEveryRowOfTheTab()
        {
            Start(Editable());
            Show(Measurements);
            Click("Select All");
            // Every row of the current tab is selected: both measurements here, and the single
            // conversion method below.
            Assert.Equal(new[] { 0, 1 }, View(Measurements).GetSelectedRows());
            Show(Methods);
            Menu("Select all");
            Assert.Equal(new[] { 0 }, View(Methods).GetSelectedRows());
        }

        [Fact]
        public void GoToGroupOpensTheItemsGroup()
        {
            Start(Editable());
            Show(Measurements, 1);
            // m_gf is in no group, so the command only shows a message.
            Assert.Equal(new[] { "Item m_gf does not exist in any groups." }, Answer(() => Menu("Go to item's group")));
            Show(Measurements, 0);
            // For m_gu8, the command switches to Groups, selects G, opens it in the group panel
            // and shows its measurement references.
            Menu("Go to item's group");
            Assert.Equal("groupTabPage", Part<XtraTabControl>("tabControl").SelectedTabPage.Name);
            Assert.Equal(new[] { 0 }, View(Groups).GetSelectedRows());
            Assert.Equal(DockVisibility.Visible, Part<DockPanel>("groupDockPanel").Visibility);
            Assert.Equal("G", Part<Control>("groupNameEdit").Text);
            Assert.Equal("refMeasurementTabPage", Part<XtraTabControl>("subgroupTabControl").SelectedTabPage.Name);
        }

        /// <summary>One item is moved through the other kind's dialog, several at once; group references follow.</summary>
        [Fact]
        public void MoveTurnsMeasurementsAndCharacteristicsIntoEachOther()
        {
            Start(Editable());
            Project project = Child.ProjectInfo;
            Show(Axes);
            ContextMenuStrip menu = Part<ContextMenuStrip>("projectGridPopupmenu");
            // Opening the menu on the Axes tab disables both move entries, because moving applies
            // only to measurements and characteristics.
            menu.Show(form, Point.Empty);
            menu.Close();
            Assert.False(Part<ToolStripItem>("moveToCharacteristicItem").Enabled || Part<ToolStripItem>("moveToMeasurementItem").Enabled);
            Show(Measurements, 0);
            // A single measurement moves through the new-characteristic dialog, where Ok(null)
            // accepts the proposed name m_gu8.
            Assert.Equal(new[] { "Create New Characteristic" }, Answer(() => Menu("Move to characteristic"), Ok(null)));
            Assert.Equal(new[] { "m_gf" }, project.Measurements.Select(m => m.Name));
            Assert.Equal(new[] { "c_gs8", "m_gu8" }, project.Characteristics.Select(c => c.Name));
            // G's reference moves with the item, from measurements to characteristics.
            Assert.Equal("m_gu8", project.Groups[0].RefCharacteristis.Single().Name);
            Show(Characteristics, 0, 1);
            // Two characteristics move without any dialog, are appended after m_gf, and G's
            // reference moves back.
            Assert.Empty(Answer(() => Menu("Move to Measurement")));
            Assert.Equal(new[] { "m_gf", "c_gs8", "m_gu8" }, project.Measurements.Select(m => m.Name));
            Assert.Empty(project.Characteristics);
            Assert.Equal("m_gu8", project.Groups[0].RefMeasurements.Single().Name);
        }

        /// <summary>Each tab's box shows and hides its grid's column chooser; closing the chooser or leaving the tab clears the box.</summary>
        [Fact]
        public void ColumnsCustomizationBoxShowsTheColumnChooser()
        {
            // A new empty project is enough because only the grids' column choosers are used.
            Start(null);
            string[] boxes = { "measurementCheckEdit", "characteristicCheckEdit", "axisCheckEdit", "MethodCheckEdit", "conversionTableCheckEdit", "recordLayoutCheckEdit", "groupCheckEdit" };
            for (int tab = Measurements; tab <= Groups; tab++)
            {
                Show(tab);
                CheckEdit box = Part<CheckEdit>(boxes[tab]);
                // Calls the check box's protected OnClick, which toggles the tab's column chooser.
                Action tick = () => Raise(box, "OnClick", EventArgs.Empty);
                // The first click shows the chooser and the second disposes it and clears the
                // view's reference.
                tick();
                Form chooser = View(tab).CustomizationForm;
                Assert.True(chooser.Visible);
                Assert.StartsWith("Hidden ", chooser.Text);
                tick();
                Assert.True(chooser.IsDisposed && View(tab).CustomizationForm == null);
                tick();
                // Closing the chooser itself must untick the box.
                View(tab).CustomizationForm.Close();
                Assert.False(box.Checked);
                tick();
                chooser = View(tab).CustomizationForm;
                // Moving to the next tab, wrapping from Groups back to Measurements, must untick
                // the box and dispose the chooser.
                Show(tab == Groups ? Measurements : tab + 1);
                Assert.True(!box.Checked && chooser.IsDisposed);
            }
        }

        /// <summary>Help opens the help file at the current tab's topic, through the viewer Mono starts (MONO_HELP_VIEWER).</summary>
        [Fact]
        public void HelpShowsTheCurrentTabsTopic()
        {
            string viewer = Path.Combine(dir, "viewer"), shown = Path.Combine(dir, "shown");
            // The script appends its arguments to shown, so each help call leaves one line.
            // MONO_HELP_VIEWER makes Help's request run this script.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" >> " + shown + "\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            // The finally clears the variable so later tests start no viewer.
            try
            {
                Start(null);
                string[] topics = { "TabMeasurements", "TabCharacteristics", "TabAxisPts", "TabConMethods", "TabVerbalConTables", "TabRecordLayouts", "TabGroups" };
                for (int tab = Measurements; tab <= Groups; tab++)
                {
                    Show(tab);
                    Assert.Empty(Answer(() => Click("Help")));
                    // The viewer runs as a separate process, so the test waits for one line per
                    // tab so far, for example two lines after the second tab.
                    Pump(() => File.Exists(shown) && File.ReadAllLines(shown).Length == tab + 1);
                }
                // Each line names the help file's page for its tab, in tab order.
                Assert.Equal(topics.Select(t => "icsASAP2Editor.chm::/" + t + ".htm"), File.ReadAllLines(shown));
            }
            finally { Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null); }
        }
    }
}
