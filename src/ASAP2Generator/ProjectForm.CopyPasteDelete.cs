/*
 * Implements the project window's editing commands and its symbol-tree filtering. Copy, paste,
 * delete and create each pick a grid by keyboard focus, selected tab page or group-panel flag,
 * then call a generic helper. The helpers move T[] arrays of selected rows through the clipboard
 * under a per-type format string. Pasted rows are reset and registered with projectDictionary;
 * deleted rows give up their symbol variables and their dictionary names. Dragging tree nodes onto
 * the verbal conversion table grid builds new tables from leaf nodes, and the filter methods
 * record the path to each match in filterNodeList before appending it to symbolSourceTreeList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ASAP2Generator.Ieee695;
using GarraLix.Documents;
using Variable= ASAP2Generator.Ieee695.Variable;
using Module=ASAP2Generator.Ieee695.Module;

namespace ASAP2Generator
{
    public partial class ProjectForm : XtraForm, IDocumentForm
    {
        #region event
        /// <summary>
        /// Each DoubleClick handler here passes the view's selected rows, typed as that grid's row
        /// class, to EditProperties, so a double-click edits the whole selection and not only the
        /// clicked row.
        /// </summary>
        void characteristicsGridView_DoubleClick(object sender, EventArgs e)
        {
            EditProperties(GetSelectedObjects<Characteristic>(characteristicsGridView));
        }

        void axesGridView_DoubleClick(object sender, EventArgs e)
        {
            EditProperties(GetSelectedObjects<AxisPoints>(axesGridView));
        }

        void conversionMethodsGridView_DoubleClick(object sender, EventArgs e)
        {
            EditProperties(GetSelectedObjects<ConversionMethod>(conversionMethodsGridView));
        }

        void recordLayoutsGridView_DoubleClick(object sender, EventArgs e)
        {
            EditProperties(GetSelectedObjects<RecordLayout>(recordLayoutsGridView));
        }

        /// <summary>
        /// Unbound columns are computed on demand. The row handle is mapped to a data-source index
        /// and used directly on project.VerbalConversionTables, so the grid's data source must stay
        /// in the same order as that list. Only IsGetData requests are answered, so values typed
        /// into these columns are never stored.
        /// </summary>
        void verbalConversionTablesGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if ((e.Column == verbalConversionTableValuesColumn) && (e.IsGetData))
            {
                VerbalConversionTable conversionTable = project.VerbalConversionTables[verbalConversionTablesGridView.GetDataSourceRowIndex(e.RowHandle)];
                e.Value = conversionTable.ValuesAbstract;
            }
            // The pair-count column shows the number as text, so a table with 3 value pairs
            // displays "3".
            if ((e.Column == verbalTableNumberValuePairsgridColumn) && (e.IsGetData))
            {
                VerbalConversionTable conversionTable = project.VerbalConversionTables[verbalConversionTablesGridView.GetDataSourceRowIndex(e.RowHandle)];
                e.Value = conversionTable.Values.Count.ToString();
            }
            if ((e.Column == verbalConversionTableManulFlag) && (e.IsGetData))
            {
                VerbalConversionTable conversionTable = project.VerbalConversionTables[verbalConversionTablesGridView.GetDataSourceRowIndex(e.RowHandle)];
                // ManualFlag true shows "Y"; false shows "N".
                e.Value = (conversionTable.ManualFlag == true)? "Y":"N";
            }
        }

        void verbalConversionTablesGridView_DoubleClick(object sender, EventArgs e)
        {
            EditProperties(GetSelectedObjects<VerbalConversionTable>(verbalConversionTablesGridView));
        }


        // Copy the selected items from the current grid to the clipboard.
        public void EditCopy()
        {
            // The grid is chosen by keyboard focus, not by tab page. If no listed grid control has
            // focus, nothing is copied and the clipboard keeps its old contents. The tab change
            // handler focuses each page's grid so this test normally succeeds.
            if (measurementsGridControl.Focused)
                EditCopy<Measurement>(measurementsClipboardFormat, measurementsGridView);
            else if (characteristicsGridControl.Focused)
                EditCopy<Characteristic>(characteristicsClipboardFormat, characteristicsGridView);
            else if (axesGridControl.Focused)
                EditCopy<AxisPoints>(axesClipboardFormat, axesGridView);
            else if (conversionMethodsGridControl.Focused)
                EditCopy<ConversionMethod>(conversionMethodsClipboardFormat, conversionMethodsGridView);
            else if (verbalConversionTablesGridControl.Focused)
                EditCopy<VerbalConversionTable>(verbalConversionTablesClipboardFormat, verbalConversionTablesGridView);
            else if (recordLayoutsGridControl.Focused)
                EditCopy<RecordLayout>(recordLayoutsClipboardFormat, recordLayoutsGridView);
            else if (groupGridControl.Focused)
                EditCopy<Group>(groupsClipboardFormat, groupGridView);
        }

        // Copy the selected items from the current grid to the clipboard.
        // The type parameter informs us of the type of clipboard data we are using.
        void EditCopy<T>(string clipboardFormat, GridView gridView)
        {
            // The selection is stored as a T[] under the given format name. EditPaste<T> reads it
            // back with "as T[]", so copy and paste of a kind must use the same format string and
            // element type.
            Clipboard.SetData(clipboardFormat, GetSelectedObjects<T>(gridView));
        }

        // Paste the selected items on the clipboard into the current table.
        public void EditPaste()
        {
            // Paste is routed by the selected tab page, unlike copy, which uses focus. When the
            // clipboard holds no data under this tab's format, EditPaste<T> gets null and changes
            // nothing. So copying measurements and pasting on the characteristics tab has no
            // effect.
            if (tabControl.SelectedTabPage == measurementsTabPage)
                EditPaste<Measurement>(measurementsClipboardFormat, measurementsGridView, project.Measurements);
            else if (tabControl.SelectedTabPage == characteristicsTabPage)
                EditPaste<Characteristic>(characteristicsClipboardFormat, characteristicsGridView, project.Characteristics);
            else if (tabControl.SelectedTabPage == axisptsTabPage)
                EditPaste<AxisPoints>(axesClipboardFormat, axesGridView, project.AxisPoints);
            else if (tabControl.SelectedTabPage == conversionMethodsTabPage)
                EditPaste<ConversionMethod>(conversionMethodsClipboardFormat, conversionMethodsGridView, project.ConversionMethods);
            else if (tabControl.SelectedTabPage == verbalConversionTablesTabPage)
                EditPaste<VerbalConversionTable>(verbalConversionTablesClipboardFormat, verbalConversionTablesGridView, project.VerbalConversionTables);
            else if (tabControl.SelectedTabPage == recordLayoutsTabPage)
                EditPaste<RecordLayout>(recordLayoutsClipboardFormat, recordLayoutsGridView, project.RecordLayouts);
            else if (tabControl.SelectedTabPage == groupTabPage)
                EditPaste<Group>(groupsClipboardFormat, groupGridView, project.Groups);

        }

        public string GetHelpContext()
        {
            // Stays empty when the selected tab is none of the seven listed pages, so callers
            // receive "" rather than a topic name.
            string helpID = "";

            // Each tab page maps to one fixed help page file name; the order of the checks does
            // not matter because only one page can be selected.
            if (tabControl.SelectedTabPage == measurementsTabPage)
            {
                helpID = "TabMeasurements.htm";
            }
            else if (tabControl.SelectedTabPage == characteristicsTabPage)
            {
                helpID = "TabCharacteristics.htm";
            }
            else if (tabControl.SelectedTabPage == axisptsTabPage)
            {
                helpID = "TabAxisPts.htm";
            }
            else if (tabControl.SelectedTabPage == conversionMethodsTabPage)
            {
                helpID = "TabConMethods.htm";
            }
            else if (tabControl.SelectedTabPage == verbalConversionTablesTabPage)
            {
                helpID = "TabVerbalConTables.htm";
            }
            else if (tabControl.SelectedTabPage == recordLayoutsTabPage)
            {
                helpID = "TabRecordLayouts.htm";
            }
            else if (tabControl.SelectedTabPage == groupTabPage)
            {
                helpID = "TabGroups.htm";
            }

            return helpID;
        }


        // Paste the selected items on the clipboard into the current table.
        // The type parameter informs us of the type of clipboard data we are using.
        void EditPaste<T>(string format, GridView gridView, List<T> projectItems)
        {
            // The "as" cast yields null both when nothing is stored under this format and when the
            // stored object is not a T[]; either way the whole paste is skipped.
            T[] pasteData = Clipboard.GetData(format) as T[];
            if (pasteData != null)
            {
                // The branch is chosen from the runtime type name of the first element and
                // compared as a string. Every element is then handled by that branch, and a type
                // whose Name matches none of them is added unchanged.
                System.Type type = pasteData[0].GetType();
                for (int i = 0; i < pasteData.Length; i++)
                {   // Modify all copied parameters so they can be used as "new" parameters

                    // A pasted measurement loses its KeyName, is marked manual and leaves all
                    // groups. Its state is then recomputed by the dictionary, which can see the
                    // copied name.
                    if (type.Name == "Measurement")
                    {
                            Measurement elem = pasteData[i] as Measurement;
                            if (elem != null)
                            {
                                    elem.KeyName = null;
                                    elem.ManualFlag = true;
                                    elem.InGroup = 0;        // not included in any group
                                    projectDictionary.UpdateMeasurementState(elem);
                            }
                    }
                    else if (type.Name == "Characteristic")
                    {
                            // Characteristics get the same reset as measurements: no KeyName,
                            // manual, in no group, state recomputed.
                            Characteristic elem = pasteData[i] as Characteristic;
                            if (elem != null)
                            {
                                elem.KeyName = null;
                                elem.ManualFlag = true;
                                elem.InGroup = 0;        // not included in any group
                                projectDictionary.UpdateCharacteristicState(elem);
                            }
                    }
                    else if (type.Name == "AxisPoints")
                    {
                        // Axis points clear KeyName and set ManualFlag but have no InGroup field
                        // to reset here.
                        AxisPoints elem = pasteData[i] as AxisPoints;
                        if (elem != null)
                        {
                                elem.KeyName = null;
                                elem.ManualFlag = true;
                                projectDictionary.UpdateAxisPointsState(elem);
                        }
                    }
                    else if (type.Name == "ConversionMethod")
                    {
                        // Conversion methods and record layouts keep all their fields; only their
                        // dictionary state is recomputed.
                        ConversionMethod elem = pasteData[i] as ConversionMethod;
                        if (elem != null)
                            projectDictionary.UpdateConversionMethodState(elem);
                    }
                    else if (type.Name == "RecordLayout")
                    {
                        RecordLayout elem = pasteData[i] as RecordLayout;
                        if (elem != null)
                            projectDictionary.UpdateRecordLayoutState(elem);
                    }
                    else if (type.Name == "VerbalConversionTable")
                    {
                        // Verbal conversion tables lose their KeyName and become manual before
                        // their state is recomputed.
                        VerbalConversionTable elem = pasteData[i] as VerbalConversionTable;
                        if (elem != null)
                        {
                                elem.KeyName = null;
                                elem.ManualFlag = true;
                                projectDictionary.UpdateConversionTableState(elem);
                        }
                    }
                    else if (type.Name == "Group")
                    {
                        // A pasted group starts with IncludedNums and InGroup at 0.
                        // UpdateMCDInGroupStates is called with the group as the second argument
                        // here, while EditDelete passes a deleted group as the first.
                        Group elem = pasteData[i] as Group;
                        elem.IncludedNums = 0;        // no written element in copied group
                        elem.InGroup = 0;
                        if (elem != null)
                        {
                            UpdateMCDInGroupStates(null, elem);
                            projectDictionary.UpdateGroupState(elem);
                        }
                    }
                }
                // Pasted items are appended to the end of the project list and the project is
                // marked changed. The view is refreshed inside BeginUpdate/EndUpdate so it
                // repaints once. The focus then moves to the last row in view order, which is the
                // last pasted item when the view keeps list order.
                projectItems.AddRange(pasteData);
                project.Changed = true;
                gridView.BeginUpdate();
                gridView.RefreshData();
                gridView.FocusedRowHandle = gridView.RowCount - 1;
                gridView.EndUpdate();
            }
        }

        #region edit delete functions

        // Delete the selected items from the current grid and associated data structure.
        public void EditDelete()
        {
            // The focus flags are tested before the tab page, so a focused enum association view
            // or group sub-panel wins over the main grid of the current tab. The three group
            // sub-panels delete GroupElement entries from currentGroup's lists rather than from
            // the project.
            if (EnumAssociationFocused == true)
                EditDelete<EnumAssociation>(measurementsClipboardFormat, "enumAssociation", enumView, project.EnumAssociatioans);
            else if (GroupPanelFocused == grouppanelselected.CHARACTERISTIC)
                EditDelete<GroupElement>("", "refCharacteristics", groupRefCharacteristicGridView, currentGroup.RefCharacteristis);
            else if (GroupPanelFocused == grouppanelselected.MEASUREMNT)
                EditDelete<GroupElement>("", "refMeasurements",groupRefMeasurementGridView, currentGroup.RefMeasurements);
            else if (GroupPanelFocused == grouppanelselected.SUBGROUP)
                EditDelete<GroupElement>("", "subGroups", groupSubgroupView, currentGroup.SubGroups);
            else if (tabControl.SelectedTabPage == measurementsTabPage)
            {
                // Deleting measurements, characteristics or axes first closes the group dock panel
                // if it is visible. The remaining tabs leave the panel as it is.
                if (groupDockPanel.Visibility == DockVisibility.Visible)
                    this.groupDockPanel.Close();
                EditDelete<Measurement>(measurementsClipboardFormat, "measurements", measurementsGridView, project.Measurements);
            }
            else if (tabControl.SelectedTabPage == characteristicsTabPage)
            {
                if (groupDockPanel.Visibility == DockVisibility.Visible)
                    this.groupDockPanel.Close();
                EditDelete<Characteristic>(characteristicsClipboardFormat, "characteristics", characteristicsGridView, project.Characteristics);
            }
            else if (tabControl.SelectedTabPage == axisptsTabPage)
            {
                if (groupDockPanel.Visibility == DockVisibility.Visible)
                    this.groupDockPanel.Close();
                EditDelete<AxisPoints>(axesClipboardFormat, "axes", axesGridView, project.AxisPoints);
            }
            else if (tabControl.SelectedTabPage == conversionMethodsTabPage)
                EditDelete<ConversionMethod>(conversionMethodsClipboardFormat, "conversion methods", conversionMethodsGridView, project.ConversionMethods);
            else if (tabControl.SelectedTabPage == verbalConversionTablesTabPage)
                EditDelete<VerbalConversionTable>(verbalConversionTablesClipboardFormat, "verbal conversion tables", verbalConversionTablesGridView, project.VerbalConversionTables);
            else if (tabControl.SelectedTabPage == recordLayoutsTabPage)
                EditDelete<RecordLayout>(recordLayoutsClipboardFormat, "record layouts", recordLayoutsGridView, project.RecordLayouts);
            else if (tabControl.SelectedTabPage == groupTabPage)
                EditDelete<Group>(groupsClipboardFormat, "groups", groupGridView, project.Groups);

        }

        void EditDelete<T>(string clipboardFormat, string itemName, GridView gridView, List<T> projectItems)
        {
            // Only a null selection is checked before the first element is read.
            T[] selectedItems = GetSelectedObjects<T>(gridView);
            
            if (selectedItems != null)
            {
                string title = String.Format("Delete the selected {0}?", itemName);

                // The runtime type of the first selected item picks the cleanup branch for every
                // item, as in EditPaste<T>.
                System.Type type = selectedItems[0].GetType();
                // Symbol variables linked to deleted items are gathered here and reset together
                // after the loop.
                List<Variable> releasedVars = new List<Variable>();

                // Only Yes deletes; No and Cancel both leave the project untouched.
                if (MessageBox.Show(title, "Confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Variable variable = null;
                    for (int i = 0; i < selectedItems.Length; i++)
                    {
                        if (type.Name == "Measurement")
                        {
                                Measurement elem = selectedItems[i] as Measurement;
                                if (elem != null)
                                {
                                    // An item with a KeyName is bound to a symbol variable. That
                                    // variable is looked up so its included state can be cleared
                                    // once the item is gone.
                                    if (!String.IsNullOrEmpty(elem.KeyName))
                                    {
                                        variable = FindVariableByKeyName(elem.KeyName);
                                        if (variable != null)
                                        {
                                            releasedVars.Add(variable);

                                        }
                                    }
                                    // The name is removed from McdNames only when the item does
                                    // not carry NAME_DUPLIATION. A flagged item therefore never
                                    // removes the entry, which the unflagged item with that name
                                    // keeps.
                                    if((elem.State & ProjectItemState.NAME_DUPLIATION) == 0)
                                        projectDictionary.McdNames.Remove(elem.Name);
                                    // Group references of kind Measurement with this name are
                                    // updated with null as the new value.
                                    UpdateGroupElement((int)GroupElementKind.Measurement, elem.Name, null);
                                }
                        }
                        else if (type.Name == "Characteristic")
                        {
                                Characteristic elem = selectedItems[i] as Characteristic;
                                if (elem != null)
                                {
                                    if (!String.IsNullOrEmpty(elem.KeyName))
                                    {
                                        variable = FindVariableByKeyName(elem.KeyName);
                                        if (variable != null)
                                        {
                                            releasedVars.Add(variable);
                                        }
                                    }

                                    if ((elem.State & ProjectItemState.NAME_DUPLIATION) == 0)
                                        projectDictionary.McdNames.Remove(elem.Name);
                                    // As for measurements, group references of kind Characteristic
                                    // with this name receive null.
                                    UpdateGroupElement((int)GroupElementKind.Characteristic, elem.Name, null);
                                }
                        }
                        else if (type.Name == "AxisPoints")
                        {
                                // Axis points release their variable and their McdNames entry but
                                // touch no group references.
                                AxisPoints elem = selectedItems[i] as AxisPoints;
                                if (elem != null)
                                {
                                    if (!String.IsNullOrEmpty(elem.KeyName))
                                    {
                                        variable = FindVariableByKeyName(elem.KeyName);
                                        if (variable != null)
                                        {
                                            releasedVars.Add(variable);
                                        }
                                    }

                                    if ((elem.State & ProjectItemState.NAME_DUPLIATION) == 0)
                                        projectDictionary.McdNames.Remove(elem.Name);
                                }
                        }
                        else if (type.Name == "RecordLayout")
                        {
                                RecordLayout elem = selectedItems[i] as RecordLayout;
                                // Record layouts, verbal tables and conversion methods each remove
                                // their name from their own name set, under the same
                                // NAME_DUPLIATION rule; they have no linked variables.
                                if (elem != null && ((elem.State & ProjectItemState.NAME_DUPLIATION) == 0))
                                {
                                    projectDictionary.LayoutNames.Remove(elem.Name);                                    
                                }
                        }
                        else if (type.Name == "VerbalConversionTable")
                        {
                                VerbalConversionTable elem = selectedItems[i] as VerbalConversionTable;
                                if (elem != null && ((elem.State & ProjectItemState.NAME_DUPLIATION) == 0))
                                    projectDictionary.ConvertTableNames.Remove(elem.Name);
                        }
                        else if (type.Name == "ConversionMethod")
                        {
                                ConversionMethod elem = selectedItems[i] as ConversionMethod;
                                if (elem != null && ((elem.State & ProjectItemState.NAME_DUPLIATION) == 0))
                                    projectDictionary.ConvertMethodNames.Remove(elem.Name);
                        }
                        else if (type.Name == "Group")
                        {
                                Group elem = selectedItems[i] as Group;
                                if (elem != null)
                                {
                                    if((elem.State & ProjectItemState.NAME_DUPLIATION) == 0)
                                            projectDictionary.GroupNames.Remove(elem.Name);

                                    // If the deleted group is the one open for editing, its dock
                                    // panel is hidden. References to the group by name are then
                                    // updated with null, and the group states of its members are
                                    // recomputed.
                                    if (editGroup != null && editGroup.Equals(elem))
                                        groupDockPanel.Visibility = DockVisibility.Hidden;
                                    UpdateGroupElement((int)GroupElementKind.Group, elem.Name, null);
                                    UpdateMCDInGroupStates(elem, null);
                                }
                        }
                        // List.Remove drops the first element equal to the selected item, and it
                        // runs whatever branch was taken above.
                        projectItems.Remove(selectedItems[i]);
                    }
                    project.Changed = true;
                    // SetVariablesState runs even with an empty list. The symbol tree is redrawn
                    // only when at least one variable was released.
                    SetVariablesState(releasedVars, VariableIncludedState.NONE_INCLUDED);
                    if (releasedVars.Count > 0)
                        UpdateTreeNodeState();

                    // The selection is cleared after the refresh so no row handle still points at
                    // a deleted item.
                    gridView.BeginUpdate();
                    gridView.RefreshData();
                    gridView.ClearSelection();
                    gridView.EndUpdate();
                    
                }
            }
        }
        #endregion edit delete functions

        void recordLayoutsGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if ((e.Column == recordLayoutsSummaryGridColumn) && (e.IsGetData))
            {
                // Like the verbal table columns, the summary is read by data-source index from
                // project.RecordLayouts, and only for get requests.
                RecordLayout recordLayout = project.RecordLayouts[recordLayoutsGridView.GetDataSourceRowIndex(e.RowHandle)];
                e.Value = recordLayout.Summary;
            }
        }

        // Move the focus to the new tab page
        void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Focusing the page's grid lets EditCopy, which checks Focused, work right after a tab
            // switch. The group tab is not listed, so its grid is not focused automatically.
            if (tabControl.SelectedTabPage == measurementsTabPage)
                measurementsGridControl.Focus();
            else if (tabControl.SelectedTabPage == characteristicsTabPage)
                characteristicsGridControl.Focus();
            else if (tabControl.SelectedTabPage == axisptsTabPage)
                axesGridControl.Focus();
            else if (tabControl.SelectedTabPage == conversionMethodsTabPage)
                conversionMethodsGridControl.Focus();
            else if (tabControl.SelectedTabPage == verbalConversionTablesTabPage)
                verbalConversionTablesGridControl.Focus();
            else if (tabControl.SelectedTabPage == recordLayoutsTabPage)
                recordLayoutsGridControl.Focus();
        }
        #endregion event

        #region public function
        public void CreateItem()    // CreateNewItem
        {
            // Creation follows the selected tab; new characteristics always start as
            // CharacteristicType.VALUE, and an unlisted tab creates nothing.
            if (tabControl.SelectedTabPage == measurementsTabPage)
                CreateNewMeasurement();
            else if (tabControl.SelectedTabPage == characteristicsTabPage)
                CreateNewCharacteristic(CharacteristicType.VALUE);
            else if (tabControl.SelectedTabPage == axisptsTabPage)
                CreateNewAxis();
            else if (tabControl.SelectedTabPage == conversionMethodsTabPage)
                CreateNewConversionMethod();
            else if (tabControl.SelectedTabPage == verbalConversionTablesTabPage)
                CreateNewVerbalConversionTable();
            else if (tabControl.SelectedTabPage == recordLayoutsTabPage)
                CreateNewRecordLayout();
            else if (tabControl.SelectedTabPage == groupTabPage)
                CreateNewGroup();
        }
        #endregion

        #region support functions
        List<Variable> SelectedTreeVariables(TreeListMultiSelection selections)
        {
            // Turns a tree selection into a list of distinct variables in first-seen order. A
            // Variable node adds itself, and a Module node adds every value of its TreeVariables.
            // Any other tag, including a null one, is ignored. Contains keeps a variable selected
            // both directly and through its module from being listed twice.
            List<Variable> variables = new List<Variable>();

            foreach (TreeListNode node in selections)
            {
                if (node.Tag is Variable)
                {
                    if (!variables.Contains(node.Tag as Variable))
                        variables.Add((Variable)node.Tag);
                }
                else if (node.Tag is Module)
                {
                    foreach (Variable variable in (node.Tag as Module).TreeVariables.Values)
                    {
                        if (!variables.Contains(variable))
                            variables.Add(variable);
                    }
                }
            }
            return variables;
        }
        #endregion


        private void verbalConversionTablesGridControl_DragDrop(object sender, DragEventArgs e)
        {
            // Dragged data is read as a TreeListMultiSelection.
            TreeListMultiSelection selections = e.Data.GetData(typeof(TreeListMultiSelection)) as TreeListMultiSelection;
            List<VerbalConversionTable> newConversionTables = new List<VerbalConversionTable>();
            VerbalConversionTable newVerbalConversionTable = null;

            List<String> errMsg = new List<String>();

            // Get the list of variables that are selected in the project tree
            List<Variable> variables = SelectedTreeVariables(selections);
            
            // Determine what kind of element the tree node is connected to.  
            //
            // If we connect to a variable or the root of a module (a vertical tree node) the node is a leaf node.
            // If we connect to part of a variable or a module (a horizontal tree node) the node is not a leaf node.
            // 
            // Leaf nodes are the only one that we can create a conversion table object with.

            List<string> defaultNames = new List<string>();

            // One table is attempted per leaf node. A table is skipped when an existing table with
            // a KeyName has the same OriginalName, or when its KeyName was already taken earlier
            // in this drop. Exceptions from one node are collected as messages so the remaining
            // nodes are still processed.
            foreach (TreeListNode node in GetLeafNodes(selections))
            {
                try
                {
                    newVerbalConversionTable = CreateVerbalConversionTable(node);
                    if (newVerbalConversionTable != null)
                    {
                        bool foundName = false;
                        foreach (VerbalConversionTable obj in project.VerbalConversionTables)
                        {
                            // Existing tables are compared by OriginalName, while tables within
                            // this drop are compared by KeyName. So two leaves yielding KeyName
                            // "E" give one table, even if their OriginalNames differ.
                            if ((!String.IsNullOrEmpty(obj.KeyName)) && obj.OriginalName.Equals(newVerbalConversionTable.OriginalName))
                            {
                                foundName = true;
                                break;
                            }
                        }
                        if (defaultNames.Contains(newVerbalConversionTable.KeyName))
                            foundName = true;
                        if (!foundName)
                        {
                            defaultNames.Add(newVerbalConversionTable.KeyName);
                            newConversionTables.Add(newVerbalConversionTable);
                        }
                    }
                }
                catch(Exception ex)
                {
                    errMsg.Add(ex.Message);
                }
            }

            // Display any error messages such as duplicate conversion table names
            ShowErrors(errMsg);

            // A single new table opens the editing dialog, which gets the current table names and
            // reserved words, and is added only on OK. Two or more tables are added directly
            // without a dialog. When no table is created, nothing changes.
            if (newConversionTables.Count == 1)
            {
                VerbalConversionTableForm newConversionTableForm = new VerbalConversionTableForm(newConversionTables[0], 
                                                                        "Create New Conversion Table", 
                                                                        projectDictionary.ConvertTableNames, 
                                                                        asap2ReservedWords);

                if (newConversionTableForm.ShowDialog() == DialogResult.OK)
                {
                    project.VerbalConversionTables.Add(newConversionTables[0]);
                    projectDictionary.UpdateConversionTableState(newConversionTables[0]);
                    verbalConversionTablesGridControl.RefreshDataSource();
                    project.Changed = true;
                }
            }
            else if (newConversionTables.Count > 1)
            {
                foreach (VerbalConversionTable conversionTable in newConversionTables)
                {
                    project.VerbalConversionTables.Add(conversionTable);
                    projectDictionary.UpdateConversionTableState(conversionTable);
                }
                verbalConversionTablesGridControl.RefreshDataSource();
                project.Changed = true;
            }
        }

        /// <summary>
        /// Builds a table from an enumeration: Name becomes both the table name and KeyName,
        /// AliasName becomes OriginalName, and each constant adds one value pair in order. For
        /// example, constants OFF=0 and ON=1 give pairs (0,"OFF") and (1,"ON").
        /// </summary>
        private VerbalConversionTable CreateVerbalConversionTable(Enumeration enumeration)
        {
            VerbalConversionTable verbalConversionTable = new VerbalConversionTable(enumeration.Name);
            verbalConversionTable.KeyName = enumeration.Name;
            verbalConversionTable.OriginalName = enumeration.AliasName;

            foreach (EnumerationConstant enumConstant in enumeration.Constants)
            {
                verbalConversionTable.Values.Add(new VerbalConversionTableValue(enumConstant.Value, enumConstant.Name));
            }
            return verbalConversionTable;
        }


        // Handling the "Enter" key from FilterEditBox
        
        private void filterEditBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The filter runs only on Enter and not on every keystroke.
            if (e.KeyCode == Keys.Enter)
                FilterTreeView();
        }

        private void measurementsGridControl_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true for a null or empty source, so unnamed variables always match. Otherwise it
        /// is a substring test, with both strings upper-cased when noCaseCheck is set. Example:
        /// "engineSpeed" with "SPEED" gives "ENGINESPEED".IndexOf("SPEED") = 6, a match; without
        /// noCaseCheck the result is -1, no match. An empty filter matches everything.
        /// </summary>
        private bool MatchFilterCondition(string srcStr, string filterStr, bool noCaseCheck)
        {
            int ret;
            string sourceStr;
            string sourceFilterStr;
            if (String.IsNullOrEmpty(srcStr))
                return true;

            if (noCaseCheck)
            {
                sourceStr = srcStr.ToUpper();
                sourceFilterStr = filterStr.ToUpper();
            }
            else
            {
                sourceStr = srcStr;
                sourceFilterStr = filterStr;
            }
            ret = sourceStr.IndexOf(sourceFilterStr);
            if (ret == -1)
                return false;

            return true;
        }

        private void ShowFilterNode(ASAP2Generator.Ieee695.Type nodeType)
        {
            bool hasChild = false;
            // Aggregates and arrays are flagged as having children so the appended node shows an
            // expand button even though its children are not added.
            if ((nodeType is Aggregate) || (nodeType is CArray))
                hasChild = true;

            if (ShowMode == ShowModeEnum.TreeMode)
                ShowTreeNode(hasChild);
            else
                ShowFlatMode(hasChild);
        }

        /// <summary>
        /// Appends the path recorded in filterNodeList[0 .. filterTreeLayer-1]. Layer 0 is a root
        /// named after the symbol file, layer 1 the module, and deeper layers variables. Layers
        /// already marked isAppended are not added again; their node only becomes the owner of the
        /// next layer. So two matches under the same module and struct share those nodes, and the
        /// second match adds only its own leaf.
        /// </summary>
        private void ShowTreeNode(bool hasChild)
        {
            string nodeName;
            TreeListNode parentNode = null;
            TreeListNode nextNode;
            TreeListNode ownerNode = null;
            
            for (int i = 0; i < filterTreeLayer; i++)
            {
                if (filterNodeList[i].isAppended)
                {
                    ownerNode = filterNodeList[i].node;
                    continue;
                }
            
                if (i == 0)
                {
                    // The root node carries no tag; only module and variable nodes hold objects
                    // for later lookups.
                    nodeName = FormFunction.ExtractFileName(symbolFileName);
                    parentNode = symbolSourceTreeList.AppendNode(new Object[] { nodeName }, null);
                    parentNode.Tag = null;
                    parentNode.StateImageIndex = 6;
                }
                else
                {
                    parentNode = symbolSourceTreeList.AppendNode(new Object[] { filterNodeList[i].name }, ownerNode);
                    if (i == 1)
                    {
                        parentNode.Tag = filterNodeList[i].module;
                        // Module nodes take their state image directly from the module's Included
                        // value cast to an int.
                        parentNode.StateImageIndex = (Int32)filterNodeList[i].module.Included;
                    }
                    else
                    {
                        parentNode.Tag = filterNodeList[i].variable;
                        if (filterNodeList[i].variable.Type is CArray)
                        {
                            // Array variables shift the image index by 3 when
                            // ArrayInformation.included is set. For example, an Included value
                            // that casts to 1 gives index 4.
                            int index = (filterNodeList[i].variable.ArrayInformation.included) ? 3 : 0;
                            parentNode.StateImageIndex = (Int32)filterNodeList[i].variable.Included + index;
                        }
                        else
                            parentNode.StateImageIndex = (Int32)filterNodeList[i].variable.Included;
                    }
                }

                // Marking the layer appended and storing its node lets later matches with the same
                // ancestors attach under this node.
                filterNodeList[i].isAppended = true;
                filterNodeList[i].node = parentNode;
                ownerNode = parentNode;
                if (i == filterTreeLayer - 1)
                {
                    if (hasChild)
                        parentNode.HasChildren = true;
                }

                // After the last layer is added, every ancestor up to and including the root is
                // expanded so the match is visible.
                if (i == filterTreeLayer - 1)
                {
                    nextNode = parentNode.ParentNode;
                    while (true)
                    {
                        if (nextNode.ParentNode == null)
                            break;
                        nextNode.Expanded = true;
                        nextNode = nextNode.ParentNode;
                    }
                    nextNode.Expanded = true;

                }
            }
        }

        /// <summary>
        /// Flat mode appends only the matched variable, the last recorded layer, as a top-level
        /// node, with the same image rule as tree mode and no module or ancestor nodes.
        /// </summary>
        private void ShowFlatMode(bool hasChild)
        {
            TreeListNode node = null;
            int index;
            int indexA;
            string nodeName;
            index = filterTreeLayer - 1;

            nodeName = filterNodeList[index].name;
            node = symbolSourceTreeList.AppendNode(new Object[] { nodeName }, null);
            node.Tag = filterNodeList[index].variable;
            if (filterNodeList[index].variable.Type is CArray)
            {
                indexA = (filterNodeList[index].variable.ArrayInformation.included) ? 3 : 0;
                node.StateImageIndex = (Int32)filterNodeList[index].variable.Included + indexA;
            }
            else
                node.StateImageIndex = (Int32)filterNodeList[index].variable.Included;

            if (hasChild)
                node.HasChildren = true;
        }

        /// <summary>
        /// Searches the children of a variable at tree depth layerIndex. A matching child is
        /// recorded at that layer and shown, and its own children are not searched. A non-matching
        /// aggregate or array is recorded at that layer as an ancestor and searched one layer
        /// deeper. A non-matching scalar is dropped. Because each child resets filterTreeLayer to
        /// layerIndex, siblings overwrite the same slot after earlier ones are shown.
        /// </summary>
        private void FilterVariableChild(Variable variable, string filterStr, bool nocaseCheck, int layerIndex)
        {
            string aliasName;
            ASAP2Generator.Ieee695.Type nodeType;
            
            foreach (Variable variableObj in variable.childVariables)
            {
                aliasName = variableObj.AliasName;
                nodeType = variableObj.Type;
                // The Aggregate and CArray tests below use the type returned by GetUnderlyingType,
                // not the declared type.
                if (nodeType != null)
                    nodeType = nodeType.GetUnderlyingType();

                if (MatchFilterCondition(aliasName, filterStr, nocaseCheck))
                {
                    filterTreeLayer = layerIndex;
                    // A fresh slot is marked not appended, so ShowTreeNode creates its node;
                    // earlier layers keep their state and are reused.
                    filterNodeList[filterTreeLayer].isAppended = false;
                    filterNodeList[filterTreeLayer].node = null;
                    filterNodeList[filterTreeLayer].name = aliasName;
                    filterNodeList[filterTreeLayer].variable = variableObj;
                    filterTreeLayer++;
                    ShowFilterNode(nodeType);
                }
                else
                {
                    if ((nodeType is Aggregate) || (nodeType is CArray))
                    {
                        filterTreeLayer = layerIndex;
                        filterNodeList[filterTreeLayer].isAppended = false;
                        filterNodeList[filterTreeLayer].node = null;
                        filterNodeList[filterTreeLayer].name = aliasName;
                        filterNodeList[filterTreeLayer].variable = variableObj;

                        FilterVariableChild(variableObj, filterStr, nocaseCheck, layerIndex + 1);
                    }
                }

            }

        }
        /// <summary>
        /// Search Variables which matches with filter string
        /// </summary>
        /// <param name="module"></param>
        /// <param name="filterStr"></param>
        /// <param name="nocaseCheck"></param>
        private void FilterVariable(Module module, string filterStr, bool nocaseCheck)
        {
            // Top-level variables of a module are recorded at layer 2, so slots 0 and 1 must
            // already hold the root and the module before this runs. ShowTreeNode reads the module
            // from slot 1. A match stops descent, as in FilterVariableChild.
            string aliasName = null;
            ASAP2Generator.Ieee695.Type nodeType;
            foreach (Variable variable in module.TreeVariables.Values)
            {
                nodeType = variable.Type;
                if (nodeType != null)
                    nodeType = nodeType.GetUnderlyingType();
                aliasName = variable.AliasName;

                if (MatchFilterCondition(aliasName, filterStr, nocaseCheck))
                {
                    filterTreeLayer = 2;    //: start layer for variable
                    filterNodeList[filterTreeLayer].isAppended = false;
                    filterNodeList[filterTreeLayer].node = null;
                    filterNodeList[filterTreeLayer].name = aliasName;
                    filterNodeList[filterTreeLayer].variable = variable;
                    filterTreeLayer++;
                    ShowFilterNode(nodeType);
                }
                else
                {
                    if ((nodeType is Aggregate) || (nodeType is CArray))
                    {
                        filterTreeLayer = 2;
                        filterNodeList[filterTreeLayer].isAppended = false;
                        filterNodeList[filterTreeLayer].node = null;
                        filterNodeList[filterTreeLayer].name = aliasName;
                        filterNodeList[filterTreeLayer].variable = variable;
                        filterTreeLayer++;
                        // The variable just stored in slot 2 is searched with its children
                        // starting at layer 3.
                        FilterVariableChild(filterNodeList[2].variable, filterStr, nocaseCheck, 3);
                    }
                }
            }

        }

        /// <summary>
        /// Linear scan of project.EnumAssociatioans for the first entry whose ArrayName equals
        /// arrayName. It returns that entry's EnumName, or false with enumName set to "" when none
        /// matches.
        /// </summary>
        private bool IsArrayNameAssociated(string arrayName, out string enumName)
        {
            bool isAssociated = false;
            enumName = "";

            foreach (EnumAssociation enumAssociation in project.EnumAssociatioans)
            {
                if (enumAssociation.ArrayName == arrayName)
                {
                    isAssociated = true;
                    enumName = enumAssociation.EnumName;
                    break;
                }
            }
            return isAssociated;
        }

        /// <summary>
        /// Walks a variable's children recursively. Array children are descended into and skipped.
        /// A child whose parent is an array goes to SetArrayVariablesAlias with bSet. An aggregate
        /// child is then also descended into, so an aggregate element of an array gets both.
        /// </summary>
        private void SetAssociatedArrayAliasChild(Variable variable, bool bSet)
        {
            foreach (Variable variableObj in variable.childVariables)
            {
                if (variableObj.Type is CArray)
                {
                    SetAssociatedArrayAliasChild(variableObj, bSet);
                    continue;
                }

                if (variableObj.ParentVarialbe.Type is CArray)
                {
                    SetArrayVariablesAlias(variableObj, bSet);
                }

                if (variableObj.Type is Aggregate)
                {
                    SetAssociatedArrayAliasChild(variableObj, bSet);
                    continue;
                }
            }
        }

        private void SetAssociatedArrayAlias(Module module, bool bSet)
        {
            
            // Only top-level arrays and aggregates are walked; plain top-level variables are never
            // passed on.
            foreach (Variable variable in module.TreeVariables.Values)
            {
                if ((variable.Type is CArray) || (variable.Type is Aggregate))
                    SetAssociatedArrayAliasChild(variable, bSet);
                    
            }
        }

    }
}
