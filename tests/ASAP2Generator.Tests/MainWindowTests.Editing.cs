using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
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
        const int Measurements = 0, Characteristics = 1, Axes = 2, Methods = 3, Tables = 4, Layouts = 5, Groups = 6;

        /// <summary>A project on dwarf4.elf: two measurements, a characteristic, a group G holding m_gu8.</summary>
        string Editable()
        {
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

        GridView View(int tab) { return Part<GridView[]>("gridViewAry")[tab]; }

        /// <summary>Shows the grid's tab, clicks these rows into the selection and waits for the ribbon to follow.</summary>
        GridView Show(int tab, params int[] rows)
        {
            GridView view = View(tab);
            Control page = view.GridControl;
            while (!(page is XtraTabPage)) page = page.Parent;
            Part<XtraTabControl>("tabControl").SelectedTabPage = (XtraTabPage)page;
            view.GridControl.Focus();
            view.ClearSelection();
            foreach (int row in rows) view.SelectRow(row);
            Pump(() => Field<BarItem>(form, "editBarButtonItem").Enabled == rows.Length > 0);
            return view;
        }

        /// <summary>Opens the grids' context menu, as a right click does, and clicks this entry.</summary>
        void Menu(string text)
        {
            ContextMenuStrip menu = Part<ContextMenuStrip>("projectGridPopupmenu");
            menu.Show(form, Point.Empty);
            menu.Close();
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        /// <summary>Answers a property dialog: gives the name (when not null) and presses OK.</summary>
        static Action<Form> Ok(string name, string control = "nameEdit", string button = "okButton")
        {
            return dialog =>
            {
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
            Assert.Single(Answer(() => Click("Project Settings"), DialogResult.Cancel));
            Assert.False(Child.ProjectInfo.Changed);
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
            var lists = new System.Collections.IList[] { project.Measurements, project.Characteristics, project.AxisPoints, project.ConversionMethods, project.VerbalConversionTables, project.RecordLayouts };
            List<string> titles = new List<string>();
            for (int tab = Measurements; tab <= Layouts; tab++)
            {
                Show(tab);
                int count = lists[tab].Count;
                titles.AddRange(Answer(() => { if (tab % 2 == 0) Click("Create"); else Menu("Create"); }, Ok("n" + tab)));
                Assert.Equal(count + 1, lists[tab].Count);
                Assert.Equal(count + 1, View(tab).RowCount);
            }
            Assert.Equal(new[] { "Create New Measurement", "Create New Characteristic", "Create New Axis", "Create New Conversion Method", "Create New Conversion Table", "Create New Record Layout" }, titles);
            Show(Groups);
            Click("Create");
            Assert.True(Part<Control>("groupDockPanel").Visible);
            Assert.Equal("", Part<Control>("groupNameEdit").Text);
        }
    }
}
