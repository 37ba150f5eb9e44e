/*
 * Handles property editing for the project's ASAP2 items, and the creation of axis points and
 * characteristics from a tree of symbols read from a symbol source. The tree is built one level
 * deep, and each node is filled only when it is expanded or when a drag walks it. Each node's
 * state image mirrors the variable's included state. A drag out of the tree carries the tree
 * selection to drop handlers on the grids. These expand it to leaf variables, turn them into new
 * items and mark those variables included. Each typed EditProperties overload takes the edited
 * items' names out of a project name dictionary while its dialog runs, and puts them back if the
 * dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using System.Text.RegularExpressions;
using ASAP2Generator.Ieee695;
using GarraLix.Documents;
using System.IO;
using DevExpress.XtraBars.Docking;

namespace ASAP2Generator
{
    public partial class ProjectForm : XtraForm, IDocumentForm
    {
        #region Import Symbol Source

        /// <summary>
        /// Rebuilds the symbol tree from project.Symbols, showing only modules that hold at least
        /// one tree variable. Module nodes are created without children but marked HasChildren, so
        /// their variables are added later by LoadChildNodes. When there are no symbols, the panel
        /// caption, the hint and all nodes are cleared.
        /// </summary>
        private void RefreshSymbolSourceTree()
        {
            if (project.Symbols == null)
            {
                this.symbolSourcePanel.Text = null;
                this.symbolSourcePanel.Hint = null;
                this.symbolSourceTreeList.ClearNodes();
            }
            else
            {
                // The caption shows the bare file name and the hint shows the full path. Both come
                // from symbolFileName, not from project.Symbols.
                this.symbolSourcePanel.Text = Path.GetFileName(symbolFileName);
                this.symbolSourcePanel.Hint = Path.GetFullPath(symbolFileName);
                // Begin/EndUnboundLoad bracket the rebuild in try/finally, so the tree leaves its
                // loading state even if appending a module throws.
                this.symbolSourceTreeList.BeginUnboundLoad();
                try
                {
                    this.symbolSourceTreeList.ClearNodes();
                    string fileName = FormFunction.ExtractFileName(this.symbolFileName);
                    // The root node gets no Tag, so GetLeafNodes ignores it when it is part of a
                    // dragged selection.
                    TreeListNode root = this.symbolSourceTreeList.AppendNode(new string[] { fileName }, null);
                    root.StateImageIndex = 6;

                    foreach (ASAP2Generator.Ieee695.Module module in project.Symbols.Values)
                    {
                        if (module.TreeVariables.Count > 0)
                        {
                            TreeListNode node = this.symbolSourceTreeList.AppendNode(new string[] { module.Name }, root);
                            // HasChildren set with no first child is the marker LoadChildNodes
                            // uses to know that this node still has to be filled.
                            node.HasChildren = true;
                            node.Tag = module;
                            // The module's Included value is used directly as the state image
                            // index.
                            node.StateImageIndex = (int)module.Included;
                        }
                    }
                    root.Expanded = true;
                }
                finally
                {
                    this.symbolSourceTreeList.EndUnboundLoad();
                }
            }
        }

        /// <summary>
        /// Runs before a node opens. The node is focused and the multi-selection cleared, then
        /// LoadChildNodes either fills the node for the first time or refreshes the images of the
        /// children it already has.
        /// </summary>
        private void symbolSourceTreeList_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            this.symbolSourceTreeList.FocusedNode = e.Node;
            this.symbolSourceTreeList.Selection.Clear();
            LoadChildNodes(e.Node);
        }

        /// <summary>
        /// Fills a node lazily or refreshes it. A node marked HasChildren but with no first child
        /// is filled once, by module or by variable according to its Tag; any other tag leaves it
        /// empty. A node that is already filled, or has no children, instead has each child's state
        /// image recomputed from its variable, and each child with children is collapsed.
        /// GetLeafNodes also calls this, so walking a drag selection refreshes and collapses loaded
        /// subtrees in the same way.
        /// </summary>
        private void LoadChildNodes(TreeListNode node)
        {
            if (node.HasChildren && node.FirstNode == null)
            {
                this.symbolSourceTreeList.BeginUnboundLoad();
                try
                {
                    object tag = node.Tag;
                    if (tag is ASAP2Generator.Ieee695.Module)
                    {
                        AddModuleChildTreeNodes(node);
                    }
                    else if (tag is ASAP2Generator.Ieee695.Variable)
                    {
                        AddVariableChildTreeNodes(node);
                    }
                }
                finally
                {
                    this.symbolSourceTreeList.EndUnboundLoad();
                }
            }
            else // set included state des child nodes
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    ASAP2Generator.Ieee695.Variable variable = child.Tag as ASAP2Generator.Ieee695.Variable;
                    if (variable != null)
                    {
                        // Array variables add 3 to the image index when their array information is
                        // marked included. For example, an Included value that casts to 1 gives
                        // image 4 on such an array, and image 1 on a non-array.
                        int stateIndex = 0;
                        if (variable.Type is ASAP2Generator.Ieee695.CArray)
                        {
                            stateIndex = variable.ArrayInformation.included ? 3 : 0;
                        }
                        child.StateImageIndex = (int)variable.Included + stateIndex;
                    }
                    // Collapsing means the next expansion of this child goes through BeforeExpand
                    // again and refreshes the child's own children.
                    if (child.HasChildren)
                    {
                        child.Expanded = false;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one node for each entry in the variable's childVariables, labelled by alias name
        /// and tagged with the child variable. Children typed as an aggregate or an array are
        /// marked HasChildren, so they are filled in turn on expansion. All others become leaves,
        /// which is what GetLeafNodes collects for drag and drop. The node's Tag must be a
        /// Variable.
        /// </summary>
        private void AddVariableChildTreeNodes(TreeListNode node)
        {
            ASAP2Generator.Ieee695.Variable parentVariable = node.Tag as ASAP2Generator.Ieee695.Variable;
            ASAP2Generator.Ieee695.Type parentType = parentVariable.Type;
            while (parentType is TypeName)
            {
                parentType = (parentType as TypeName).UnderlyingType;
            }

            foreach (ASAP2Generator.Ieee695.Variable childVar in parentVariable.childVariables)
            {
                ASAP2Generator.Ieee695.Type type = childVar.Type;
                string name = childVar.AliasName;
                TreeListNode childNode = this.symbolSourceTreeList.AppendNode(new string[] { name }, node);
                childNode.Tag = childVar;
                int stateIndex = 0;
                if (type is ASAP2Generator.Ieee695.CArray)
                {
                    stateIndex = childVar.ArrayInformation.included ? 3 : 0;
                }
                // Uses the same image rule as LoadChildNodes, so a freshly loaded node and a
                // refreshed one show the same image for the same state.
                childNode.StateImageIndex = (int)childVar.Included + stateIndex;
                if (type is ASAP2Generator.Ieee695.Aggregate || type is ASAP2Generator.Ieee695.CArray)
                {
                    childNode.HasChildren = true;
                }
            }
        }

        /// <summary>
        /// Fills a module node from the module's TreeVariables values. Labelling, tagging, images
        /// and HasChildren follow the same rules as AddVariableChildTreeNodes.
        /// BeginUpdate/EndUpdate suspend repainting while the nodes are appended, and this runs
        /// inside the BeginUnboundLoad block opened by LoadChildNodes.
        /// </summary>
        private void AddModuleChildTreeNodes(TreeListNode node)
        {
            ASAP2Generator.Ieee695.Module module = node.Tag as ASAP2Generator.Ieee695.Module;
            this.symbolSourceTreeList.BeginUpdate();
            foreach (ASAP2Generator.Ieee695.Variable variable in module.TreeVariables.Values)
            {
                ASAP2Generator.Ieee695.Type type = variable.Type;
                string name = variable.AliasName;
                TreeListNode childNode = this.symbolSourceTreeList.AppendNode(new string[] { name }, node);
                childNode.Tag = variable;
                int stateIndex = 0;
                if (type is ASAP2Generator.Ieee695.CArray)
                {
                    stateIndex = variable.ArrayInformation.included ? 3 : 0;
                }
                childNode.StateImageIndex = (int)variable.Included + stateIndex;
                if (type is ASAP2Generator.Ieee695.Aggregate || type is ASAP2Generator.Ieee695.CArray)
                {
                    childNode.HasChildren = true;
                }
            }
            this.symbolSourceTreeList.EndUpdate();
        }

        /// <summary>
        /// Records where the button went down; this point is the centre of the drag threshold
        /// rectangle checked in MouseMove.
        /// </summary>
        private void symbolSourceTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownPoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// A drag starts only once the pointer, with the left button held, leaves a rectangle of
        /// the system drag size centred on the mouse-down point. For example, with a 4 by 4 drag
        /// size and a press at (100, 50), the rectangle covers x 98 to 101 and y 48 to 51, so
        /// moving to (102, 50) starts the drag.
        /// </summary>
        private void symbolSourceTreeList_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Rectangle r = new Rectangle(new Point(mouseDownPoint.X - SystemInformation.DragSize.Width / 2,
                                                      mouseDownPoint.Y - SystemInformation.DragSize.Height / 2),
                                          SystemInformation.DragSize);
                if (!r.Contains(new Point(e.X, e.Y)))
                {
                    // The whole tree selection is the drag payload, and the grid drop handlers
                    // read it back as a TreeListMultiSelection. It is offered as a copy, so the
                    // tree itself is not changed by the drop.
                    this.symbolSourceTreeList.DoDragDrop(symbolSourceTreeList.Selection, DragDropEffects.Copy);
                }
            }
        }

        #endregion

        /// <summary>
        /// Opens the editor for the rows selected in the grid of the current tab, through the typed
        /// overloads below. While the symbol tree has focus, it only shows a message and edits
        /// nothing. On the measurement, characteristic and axis tabs, an open group panel is closed
        /// first. On the other tabs the panel is left as it is; the group tab's overload uses that
        /// panel for its own editing.
        /// </summary>
        public void EditProperties()
        {
            if (symbolSourceTreeList.Focused == true)
            {
                MessageBox.Show("Symbol Tree Focused");

                return;
            }
            if (tabControl.SelectedTabPage == measurementsTabPage)
            {
                if (groupDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    groupDockPanel.Close();
                }
                EditProperties(GetSelectedObjects<Measurement>(measurementsGridView));
            }
            else if (tabControl.SelectedTabPage == characteristicsTabPage)
            {
                if (groupDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    groupDockPanel.Close();
                }
                EditProperties(GetSelectedObjects<Characteristic>(characteristicsGridView));
            }
            else if (tabControl.SelectedTabPage == axisptsTabPage)
            {
                if (groupDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    groupDockPanel.Close();
                }
                EditProperties(GetSelectedObjects<AxisPoints>(axesGridView));
            }
            else if (tabControl.SelectedTabPage == conversionMethodsTabPage)
            {
                EditProperties(GetSelectedObjects<ConversionMethod>(conversionMethodsGridView));
            }
            else if (tabControl.SelectedTabPage == verbalConversionTablesTabPage)
            {
                EditProperties(GetSelectedObjects<VerbalConversionTable>(verbalConversionTablesGridView));
            }
            else if (tabControl.SelectedTabPage == recordLayoutsTabPage)
            {
                EditProperties(GetSelectedObjects<RecordLayout>(recordLayoutsGridView));
            }
            else if (tabControl.SelectedTabPage == groupTabPage)
            {
                EditProperties(GetSelectedObjects<Group>(groupGridView));
            }
        }

        /// <summary>
        /// Edits one group in the group dock panel rather than in a modal dialog. The selected
        /// group becomes editGroup, a Group built from it becomes currentGroup, and the group's
        /// name is removed from GroupNames during the edit. A null or empty selection does nothing,
        /// and more than one selected group shows an error.
        /// </summary>
        private void EditProperties(Group[] selection)
        {
            if (selection == null)
            {
                return;
            }
            if (selection.Length == 1)
            {
                // undo changes, if no OK in groupEditor
                if (!bNewGroup && groupDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible && !string.IsNullOrEmpty(currentGroup.Name) && !projectDictionary.GroupNames.ContainsKey(currentGroup.Name) && editGroup != null)
                {
                    projectDictionary.GroupNames.Add(editGroup.Name, editGroup);
                }
                bNewGroup = false;
                editGroup = selection[0];
                currentGroup = new Group(editGroup);
                // With its own name removed, the group can keep that name without colliding with
                // itself; the guarded Add above restores it if the user moves to another group.
                projectDictionary.GroupNames.Remove(editGroup.Name);

                ShowGroupPanel();
            }
            else if (selection.Length > 1)
            {
                MessageBox.Show("Only one group is allowed to be edited", "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Edits record layouts in a modal dialog. While the dialog runs, the selected layouts'
        /// names are removed from LayoutNames, which the dialog receives along with the reserved
        /// words, so a layout that keeps its name is not seen as clashing with itself. On OK, each
        /// layout goes through UpdateRecordLayoutState, the grid is refreshed and the project is
        /// marked changed. On cancel, the names are put back.
        /// </summary>
        private void EditProperties(RecordLayout[] selection)
        {
            if (selection != null && selection.Length > 0)
            {
                foreach (RecordLayout recordLayout in selection)
                {
                    // if names allready exist, rebit names in list BUT will rebit while Form OK only
                    projectDictionary.LayoutNames.Remove(recordLayout.Name);
                }
                RecordLayoutPropertiesForm dialog = new RecordLayoutPropertiesForm(selection, "Record Layout Properties", projectDictionary.LayoutNames, asap2ReservedWords);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (RecordLayout recordLayout in selection)
                    {
                        projectDictionary.UpdateRecordLayoutState(recordLayout);
                    }
                    this.recordLayoutsGridView.RefreshData();
                    project.Changed = true;
                }
                else
                {
                    // rebit names in list 
                    for (int i = 0; i < selection.Length; i++)
                    {
                        if (!projectDictionary.LayoutNames.ContainsKey(selection[i].Name))
                        {
                            projectDictionary.LayoutNames.Add(selection[i].Name, selection[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same remove, dialog and restore cycle as record layouts, using
        /// ConvertMethodNames; the dialog also gets the project's verbal conversion tables. After
        /// OK, the method list is re-sorted with the comparer from CconversionSort before the grid
        /// refreshes, so edited methods appear in that comparer's order.
        /// </summary>
        private void EditProperties(ConversionMethod[] selection)
        {
            if (selection != null && selection.Length > 0)
            {
                foreach (ConversionMethod conversionMethod in selection)
                {
                    // if names allready exist, rebit names in list BUT will rebit while Form OK only
                    projectDictionary.ConvertMethodNames.Remove(conversionMethod.Name);
                }
                ConversionMethodPropertiesForm dialog = new ConversionMethodPropertiesForm(selection, "Conversion Method Properties", project.VerbalConversionTables, projectDictionary.ConvertMethodNames, asap2ReservedWords);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (ConversionMethod conversionMethod in selection)
                    {
                        projectDictionary.UpdateConversionMethodState(conversionMethod);
                    }
                    project.ConversionMethods.Sort(CconversionSort());
                    this.conversionMethodsGridView.RefreshData();
                    project.Changed = true;
                }
                else
                {
                    // rebit names in list 
                    for (int i = 0; i < selection.Length; i++)
                    {
                        if (!projectDictionary.ConvertMethodNames.ContainsKey(selection[i].Name))
                        {
                            projectDictionary.ConvertMethodNames.Add(selection[i].Name, selection[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the names of all measurements, characteristics, axis points, verbal tables,
        /// conversion methods and record layouts, in that order. Group names are not included, and
        /// duplicate names are kept as they occur.
        /// </summary>
        public List<string> GetProjectItemNames()
        {
            List<string> projectItemNames = new List<string>();
            foreach (Measurement measurement in project.Measurements)
            {
                projectItemNames.Add(measurement.Name);
            }
            foreach (Characteristic characteristic in project.Characteristics)
            {
                projectItemNames.Add(characteristic.Name);
            }
            foreach (AxisPoints axisPts in project.AxisPoints)
            {
                projectItemNames.Add(axisPts.Name);
            }
            foreach (VerbalConversionTable conversionTable in project.VerbalConversionTables)
            {
                projectItemNames.Add(conversionTable.Name);
            }
            foreach (ConversionMethod conversionMethod in project.ConversionMethods)
            {
                projectItemNames.Add(conversionMethod.Name);
            }
            foreach (RecordLayout recordLayout in project.RecordLayouts)
            {
                projectItemNames.Add(recordLayout.Name);
            }
            return projectItemNames;
        }

        /// <summary>
        /// Builds the same collection filtered by a bit mask: each flag constant selects one item
        /// kind and is tested with a bitwise AND. Unlike the public overload, this one can also add
        /// group names. For example, MEASUREMENTITEM | GROUPITEM gives measurement names followed
        /// by group names, and a mask of zero gives an empty list.
        /// </summary>
        private List<string> GetProjectItemNames(byte selectedType)
        {
            List<string> projectItemNames = new List<string>();
            if ((selectedType & MEASUREMENTITEM) > 0)
            {
                foreach (Measurement measurement in project.Measurements)
                {
                    projectItemNames.Add(measurement.Name);
                }
            }
            if ((selectedType & CHARACTERISTCITEM) > 0)
            {
                foreach (Characteristic characteristic in project.Characteristics)
                {
                    projectItemNames.Add(characteristic.Name);
                }
            }
            if ((selectedType & AXISPOINTITEM) > 0)
            {
                foreach (AxisPoints axisPts in project.AxisPoints)
                {
                    projectItemNames.Add(axisPts.Name);
                }
            }
            if ((selectedType & VERBALTABLEITEM) > 0)
            {
                foreach (VerbalConversionTable conversionTable in project.VerbalConversionTables)
                {
                    projectItemNames.Add(conversionTable.Name);
                }
            }
            if ((selectedType & METHODITEM) > 0)
            {
                foreach (ConversionMethod conversionMethod in project.ConversionMethods)
                {
                    projectItemNames.Add(conversionMethod.Name);
                }
            }
            if ((selectedType & LAYOUTRECORDITEM) > 0)
            {
                foreach (RecordLayout recordLayout in project.RecordLayouts)
                {
                    projectItemNames.Add(recordLayout.Name);
                }
            }
            if ((selectedType & GROUPITEM) > 0)
            {
                foreach (Group group in project.Groups)
                {
                    projectItemNames.Add(group.Name);
                }
            }

            return projectItemNames;
        }

        /// <summary>
        /// Runs the same name cycle for verbal conversion tables, using ConvertTableNames; after
        /// OK, each table goes through UpdateConversionTableState.
        /// </summary>
        private void EditProperties(VerbalConversionTable[] selection)
        {
            if (selection != null && selection.Length > 0)
            {
                foreach (VerbalConversionTable conversionTable in selection)
                {
                    // if names allready exist, rebit names in list BUT will rebit while Form OK only
                    projectDictionary.ConvertTableNames.Remove(conversionTable.Name);
                }
                VerbalConversionTableForm dialog = new VerbalConversionTableForm(selection, "Verbal Conversion Table Properties", projectDictionary.ConvertTableNames, asap2ReservedWords);

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (VerbalConversionTable conversionTable in selection)
                    {
                        projectDictionary.UpdateConversionTableState(conversionTable);
                    }
                    this.verbalConversionTablesGridView.RefreshData();
                    project.Changed = true;
                }
                else
                {
                    // rebit names in list 
                    for (int i = 0; i < selection.Length; i++)
                    {
                        if (!projectDictionary.ConvertTableNames.ContainsKey(selection[i].Name))
                        {
                            projectDictionary.ConvertTableNames.Add(selection[i].Name, selection[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits axis points with the same name cycle, using McdNames, the dictionary shared with
        /// characteristics and measurements. InitDefaultLayOut(1) runs before the dialog, as in the
        /// axis drop handler. The dialog also gets the measurements, record layouts, conversion
        /// methods, global offset address and interface data.
        /// </summary>
        private void EditProperties(AxisPoints[] selection)
        {
            if (selection != null && selection.Length > 0)
            {
                foreach (AxisPoints axisPtsItem in selection)
                {
                    // if names allready exist, rebit names in list BUT will rebit while Form OK only
                    projectDictionary.McdNames.Remove(axisPtsItem.Name);
                }

                InitDefaultLayOut(1);
                AxisPointsPropertiesForm dialog = new AxisPointsPropertiesForm(selection, "Axis Properties", project.Measurements, project.RecordLayouts, project.ConversionMethods, projectDictionary.McdNames, asap2ReservedWords, project.GlobalOffsetAddress, project.InterfaceDatas);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (AxisPoints axisPts in selection)
                    {
                        projectDictionary.UpdateAxisPointsState(axisPts);
                    }
                    this.axesGridView.RefreshData();
                    project.Changed = true;
                }
                else
                {
                    // rebit names in list 
                    for (int i = 0; i < selection.Length; i++)
                    {
                        if (!projectDictionary.McdNames.ContainsKey(selection[i].Name))
                            projectDictionary.McdNames.Add(selection[i].Name, selection[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Edits characteristics the same way as axis points, but with InitDefaultLayOut(0). For a
        /// single selection, the name before editing is kept, so that after OK UpdateGroupElement
        /// can replace it with the new name in group references. With several selected, group
        /// references are not touched.
        /// </summary>
        private void EditProperties(Characteristic[] selection)
        {
            string oldName = null;

            if (selection != null && selection.Length > 0)
            {
                if (selection.Length == 1)
                {
                    oldName = selection[0].Name;
                }

                foreach (Characteristic charItem in selection)
                {
                    // if names allready exist, rebit names in list BUT will rebit while Form OK only
                    projectDictionary.McdNames.Remove(charItem.Name);
                }

                InitDefaultLayOut(0);
                CharacteristicPropertiesForm dialog = new CharacteristicPropertiesForm(selection, "Characteristic Properties", project.RecordLayouts, project.ConversionMethods, project.Measurements, project.AxisPoints, projectDictionary.McdNames, asap2ReservedWords, project.GlobalOffsetAddress, project.InterfaceDatas);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (Characteristic charItem in selection)
                    {
                        projectDictionary.UpdateCharacteristicState(charItem);
                    }

                    // update Group Element 
                    if (!string.IsNullOrEmpty(oldName))
                    {
                        // For example, renaming one characteristic from A to B passes A and B with
                        // the characteristic element kind; an unchanged name passes the same value
                        // twice.
                        UpdateGroupElement((int)GroupElementKind.Characteristic, oldName, selection[0].Name);
                    }

                    this.characteristicsGridView.RefreshData();
                    project.Changed = true;
                }
                else
                {
                    // rebit names in list 
                    for (int i = 0; i < selection.Length; i++)
                    {
                        if (!projectDictionary.McdNames.ContainsKey(selection[i].Name))
                            projectDictionary.McdNames.Add(selection[i].Name, selection[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Measurements follow the same path as characteristics, without InitDefaultLayOut. Besides
        /// the names, reserved words, offset and interface data, the dialog gets only the
        /// conversion methods.
        /// </summary>
        private void EditProperties(Measurement[] selection)
        {
            string oldName = null;
            if (selection != null && selection.Length > 0)
            {
                if (selection.Length == 1)
                {
                    oldName = selection[0].Name;
                }

                foreach (Measurement measurement in selection)
                {
                    // if names allready exist, rebit names in list BUT will rebit while Form OK only
                    projectDictionary.McdNames.Remove(measurement.Name);
                }

                MeasurementPropertiesForm dialog = new MeasurementPropertiesForm(selection, "Measurement Properties", project.ConversionMethods, projectDictionary.McdNames, asap2ReservedWords, project.GlobalOffsetAddress, project.InterfaceDatas);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (Measurement measurement in selection)
                    {
                        projectDictionary.UpdateMeasurementState(measurement);
                    }

                    // update Group Element 
                    if (!string.IsNullOrEmpty(oldName))
                    {
                        UpdateGroupElement((int)GroupElementKind.Measurement, oldName, selection[0].Name);
                    }

                    this.measurementsGridView.RefreshData();
                    project.Changed = true;
                }
                else
                {
                    // rebit names in list 
                    for (int i = 0; i < selection.Length; i++)
                    {
                        if (!projectDictionary.McdNames.ContainsKey(selection[i].Name))
                            projectDictionary.McdNames.Add(selection[i].Name, selection[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Turns tree variables dropped on the axis grid into new axis points. The dropped
        /// selection is expanded to its leaf nodes, each leaf is passed to CreateAxisPoints, and
        /// only results whose variable is an array are kept. Errors from any leaf are collected and
        /// shown together after the loop, so one failing variable does not stop the rest. A single
        /// result is shown in the axis dialog and added only on OK; several are added directly
        /// without a dialog.
        /// </summary>
        void axesGridControl_DragDrop(object sender, DragEventArgs e)
        {
            List<AxisPoints> axisPts = new List<AxisPoints>();
            List<string> messages = new List<string>();
            DevExpress.XtraTreeList.TreeListMultiSelection multiSelection = e.Data.GetData(typeof(TreeListMultiSelection)) as TreeListMultiSelection;
            List<ASAP2Generator.Ieee695.Variable> selectedVars = SelectedTreeVariables(multiSelection);
            List<ASAP2Generator.Ieee695.Variable> includedVars = new List<Variable>();
            List<TreeListNode> nodes = GetLeafNodes(multiSelection);
            foreach (TreeListNode node in nodes)
            {
                try
                {
                    TreeListNode treeNode = node;
                    // CreateAxisPoints takes the node by ref and may move it, so the checks below
                    // read the variable from the node it returns, which is not necessarily the
                    // dropped leaf.
                    AxisPoints axis = CreateAxisPoints(selectedVars, ref treeNode);
                    if (axis != null)
                    {
                        // An axis whose variable is not an array is discarded even though one was
                        // created, and no error is reported for it.
                        if ((treeNode.Tag as ASAP2Generator.Ieee695.Variable).Type is ASAP2Generator.Ieee695.CArray)
                        {
                            ASAP2Generator.Ieee695.Variable variable = treeNode.Tag as ASAP2Generator.Ieee695.Variable;
                            axis.OriginalName = GetSelectedVariableOriginalName(variable);
                            // The key name is derived from the original name and identifies an
                            // axis in the duplicate check below.
                            axis.KeyName = this.GetProjectItemKeyNameFromOriginalName(axis.OriginalName);

                            // When the array is marked included, an existing project axis with the
                            // same key name causes this leaf to be skipped. Otherwise, the name
                            // gets numbered suffixes until McdNames no longer holds it.
                            if ((treeNode.Tag as ASAP2Generator.Ieee695.Variable).ArrayInformation.included)
                            {
                                AxisPoints axesWithSameKeyName = null;
                                foreach(AxisPoints existingAxis in project.AxisPoints)
                                {
                                    if (existingAxis.KeyName == axis.KeyName)
                                    {
                                        axesWithSameKeyName = existingAxis;
                                        break;
                                    }
                                }

                                if (axesWithSameKeyName != null)
                                {
                                    continue;
                                }

                                int nameIndex = 1;
                                while (this.projectDictionary.McdNames.ContainsKey(axis.Name))
                                {
                                    // Each suffix is appended to the already extended name: if "X"
                                    // and "X__1" are both taken, the loop goes to "X__1" and then
                                    // to "X__1__2".
                                    axis.Name = axis.Name + "__" + nameIndex;
                                    nameIndex++;
                                }
                            }
                            axisPts.Add(axis);
                            includedVars.Add(variable);
                        }
                    }
                }
                catch (Exception ex)
                {
                    messages.Add(ex.Message);
                }
            }

            // Errors are reported before any dialog opens, so the failed leaves are known before
            // the rest are confirmed.
            ShowErrors(messages);

            // create new axis points, if not in list
            if (axisPts.Count == 1)
            {
                InitDefaultLayOut(1);
                AxisPointsPropertiesForm dialog = new AxisPointsPropertiesForm(axisPts[0], "Create New Axis", project.Measurements, project.RecordLayouts, project.ConversionMethods, this.projectDictionary.McdNames, asap2ReservedWords, project.GlobalOffsetAddress, project.InterfaceDatas);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.projectDictionary.UpdateAxisPointsState(axisPts[0]);

                    project.AxisPoints.Add(axisPts[0]);
                    this.axesGridControl.RefreshDataSource();

                    // Variables are marked ALL_INCLUDED only after the axis is accepted, so a
                    // cancelled dialog leaves the tree states unchanged.
                    SetVariablesState(includedVars, ASAP2Generator.Ieee695.VariableIncludedState.ALL_INCLUDED);
                    UpdateTreeNodeState();

                    project.Changed = true;
                }
            }
            else if (axisPts.Count > 1)
            {
                // With several axes there is no dialog: they are added, registered with
                // UpdateAxisPointsState and their variables marked included in one pass.
                project.AxisPoints.AddRange(axisPts);
                foreach (AxisPoints axis in axisPts)
                {
                    this.projectDictionary.UpdateAxisPointsState(axis);
                }
                this.axesGridControl.RefreshDataSource();

                SetVariablesState(includedVars, ASAP2Generator.Ieee695.VariableIncludedState.ALL_INCLUDED);
                UpdateTreeNodeState();

                project.Changed = true;
            }
        }

        /// <summary>
        /// Collects the leaf nodes under every selected node tagged as a module or a variable; the
        /// untagged root and any other nodes are ignored. Subtrees are loaded on demand, so
        /// dropping a collapsed module still yields all of its variables. A leaf under two selected
        /// nodes, such as a module and one of its variables, is added once for each.
        /// </summary>
        private List<TreeListNode> GetLeafNodes(TreeListMultiSelection selection)
        {
            List<TreeListNode> nodes = new List<TreeListNode>();

            foreach (TreeListNode node in selection)
            {
                if ((node.Tag is ASAP2Generator.Ieee695.Module) || (node.Tag is ASAP2Generator.Ieee695.Variable))
                {
                    GetLeafNodes(node, nodes);
                }
            }

            return nodes;
        }

        /// <summary>
        /// Walks depth-first: LoadChildNodes fills the node if needed, then a node with children is
        /// descended child by child, and a node without children is added as a leaf.
        /// </summary>
        private void GetLeafNodes(TreeListNode node, List<TreeListNode> nodes)
        {
            LoadChildNodes(node);
            if (node.HasChildren)
            {
                TreeListNode childNode = node.FirstNode;
                while (childNode != null)
                {
                    GetLeafNodes(childNode, nodes);
                    childNode = childNode.NextNode;
                }
            }
            else
            {
                nodes.Add(node);
            }
        }

        /// <summary>
        /// Builds a dotted path for an aggregate member node by walking up through parents tagged
        /// as aggregate members and prefixing each name, then prefixing the name of the owning
        /// variable. For member b inside member a of variable v, it returns "v.a.b". The node's own
        /// Tag must be an AggregateMember. It throws InvalidOperationException when the first
        /// ancestor that is not a member is not tagged as a Variable.
        /// </summary>
        private static string GetAggregateMemberName(TreeListNode node)
        {
            string name = (node.Tag as AggregateMember).Name;
            object tag;
            while (true)
            {
                node = node.ParentNode;
                tag = node.Tag;
                AggregateMember member = tag as AggregateMember;
                if (member == null)
                {
                    break;
                }
                name = string.Format("{0}.{1}", member.Name, name);
            }
            Variable variable = tag as Variable;
            if (variable == null)
            {
                throw new InvalidOperationException();
            }
            return string.Format("{0}.{1}", variable.Name, name);
        }

        /// <summary>
        /// Selects all rows in the focused grid. It first gives focus to the first grid control
        /// found inside the panels of the current tab. The enum association view and the group
        /// panel's measurement, characteristic and subgroup grids take precedence over the main
        /// grids, according to the EnumAssociationFocused and GroupPanelFocused flags.
        /// </summary>
        public void SelectAll()
        {
            bool found = false;
            // Each control directly on the tab page is enumerated as a PanelControl, and only
            // grids one level inside those panels are searched.
            foreach (PanelControl panel in this.tabControl.SelectedTabPage.Controls)
            {
                foreach (Control control in panel.Controls)
                {
                    if (control is GridControl)
                    {
                        control.Focus();
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    break;
                }
            }

            if (EnumAssociationFocused == true)
            {
                this.enumView.SelectAll();
            }
            else if (GroupPanelFocused == grouppanelselected.MEASUREMNT)
            {
                this.groupRefMeasurementGridView.SelectAll();
            }
            else if (GroupPanelFocused == grouppanelselected.CHARACTERISTIC)
            {
                this.groupRefCharacteristicGridView.SelectAll();
            }
            else if (GroupPanelFocused == grouppanelselected.SUBGROUP)
            {
                this.groupSubgroupView.SelectAll();
            }
            else
            {
                // Among the main grids, the first focused one in this order is used; if none has
                // focus, nothing is selected.
                if (measurementsGridControl.Focused == true)
                {
                    measurementsGridView.SelectAll();
                }
                else if (characteristicsGridControl.Focused == true)
                {
                    characteristicsGridView.SelectAll();
                }
                else if (axesGridControl.Focused == true)
                {
                    this.axesGridView.SelectAll();
                }
                else if (conversionMethodsGridControl.Focused == true)
                {
                    this.conversionMethodsGridView.SelectAll();
                }
                else if (verbalConversionTablesGridControl.Focused == true)
                {
                    this.verbalConversionTablesGridView.SelectAll();
                }
                else if (recordLayoutsGridControl.Focused == true)
                {
                    this.recordLayoutsGridView.SelectAll();
                }
                else if (groupGridControl.Focused == true)
                {
                    this.groupGridView.SelectAll();
                }
            }
        }

        /// <summary>
        /// Handles drops on the characteristic grid with the same shape as the axis drop handler.
        /// Unlike axes, non-array variables are accepted, but only when not yet included or when
        /// exactly one leaf was dropped; arrays are always accepted. For included arrays, the
        /// key-name duplicate check runs only when selectedVars does not hold exactly one variable,
        /// while the name suffixing always runs.
        /// </summary>
        private void characteristicsGridControl_DragDrop(object sender, DragEventArgs e)
        {
            Characteristic characteristic = null;
            List<Characteristic> chars = new List<Characteristic>();
            List<string> messages = new List<string>();
            DevExpress.XtraTreeList.TreeListMultiSelection multiSelection = e.Data.GetData(typeof(TreeListMultiSelection)) as TreeListMultiSelection;
            List<ASAP2Generator.Ieee695.Variable> selectedVars = SelectedTreeVariables(multiSelection);
            List<ASAP2Generator.Ieee695.Variable> includedVars = new List<Variable>();
            List<TreeListNode> nodes = GetLeafNodes(multiSelection);
            foreach (TreeListNode node in nodes)
            {
                try
                {
                    TreeListNode treeNode = node;
                    characteristic = CreateCharacteristic(selectedVars, ref treeNode);
                    if (characteristic != null)
                    {
                        // For example, dropping three scalar leaves where one already has a
                        // nonzero Included value produces two characteristics. Dropping that
                        // included scalar alone still produces one, which goes to the dialog.
                        if (!((treeNode.Tag as ASAP2Generator.Ieee695.Variable).Type is ASAP2Generator.Ieee695.CArray) && (((treeNode.Tag as ASAP2Generator.Ieee695.Variable).Included == 0) || (nodes.Count == 1)) || ((treeNode.Tag as ASAP2Generator.Ieee695.Variable).Type is ASAP2Generator.Ieee695.CArray))
                        {
                            ASAP2Generator.Ieee695.Variable variable = treeNode.Tag as ASAP2Generator.Ieee695.Variable;
                            characteristic.OriginalName = GetSelectedVariableOriginalName(variable);
                            characteristic.KeyName = this.GetProjectItemKeyNameFromOriginalName(characteristic.OriginalName);

                            if ((treeNode.Tag as ASAP2Generator.Ieee695.Variable).Type is ASAP2Generator.Ieee695.CArray && (treeNode.Tag as ASAP2Generator.Ieee695.Variable).ArrayInformation.included)
                            {

                                if (selectedVars.Count != 1)
                                {
                                    Characteristic charWithSameKeyName = null;
                                    foreach (Characteristic existingChar in project.Characteristics)
                                    {
                                        if (existingChar.KeyName == characteristic.KeyName)
                                        {
                                            charWithSameKeyName = existingChar;
                                            break;
                                        }
                                    }
                                    if (charWithSameKeyName != null)
                                    {
                                        continue;
                                    }
                                }
                                // Uses the same suffixing as the axis handler: if "C" is taken,
                                // the name becomes "C__1", and then "C__1__2" if that is taken
                                // too.
                                int nameIndex = 1;
                                while (this.projectDictionary.McdNames.ContainsKey(characteristic.Name))
                                {
                                    characteristic.Name = characteristic.Name + "__" + nameIndex;
                                    nameIndex++;
                                }
                            }
                            chars.Add(characteristic);
                            includedVars.Add(variable);
                        }
                    }
                }
                catch (Exception ex)
                {
                    messages.Add(ex.Message);
                }
            }

            ShowErrors(messages);

            // create new Characteristic, if not in list
            if (chars.Count == 1)
            {
                // InitDefaultLayOut(0) runs before the characteristic dialog, as in EditProperties
                // for characteristics.
                InitDefaultLayOut(0);
                CharacteristicPropertiesForm dialog = new CharacteristicPropertiesForm(chars[0], "Create New Characteristic", project.RecordLayouts, project.ConversionMethods, project.Measurements, project.AxisPoints, this.projectDictionary.McdNames, asap2ReservedWords, project.GlobalOffsetAddress, project.InterfaceDatas);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.projectDictionary.UpdateCharacteristicState(chars[0]);

                    project.Characteristics.Add(chars[0]);
                    this.characteristicsGridControl.RefreshDataSource();
                    project.Changed = true;

                    // As for axes, variables are marked included and the tree images refreshed
                    // only once the characteristic has been added.
                    SetVariablesState(includedVars, ASAP2Generator.Ieee695.VariableIncludedState.ALL_INCLUDED);
                    UpdateTreeNodeState();
                }
            }
            else if (chars.Count > 1)
            {
                project.Characteristics.AddRange(chars);
                foreach (Characteristic characteristic2 in chars)
                {
                    this.projectDictionary.UpdateCharacteristicState(characteristic2);
                }
                this.characteristicsGridControl.RefreshDataSource();
                project.Changed = true;

                SetVariablesState(includedVars, ASAP2Generator.Ieee695.VariableIncludedState.ALL_INCLUDED);
                UpdateTreeNodeState();
            }
        }
    }
}
