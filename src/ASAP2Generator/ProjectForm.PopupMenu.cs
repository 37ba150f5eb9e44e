/*
 * Keeps the project form's grids, check boxes and group data in step with each other. Each "show
 * hidden columns" check box is paired with a grid's column-customization window, and the two stay
 * in sync both ways. Unbound grid cells are filled from the project lists by data-source index.
 * The grid context menu moves the user to the groups that reference an item, and converts
 * measurements and characteristics into each other while moving their group references and
 * registered names. Group edits keep the per-item InGroup reference counters current, and grid
 * column layout and the symbol panel state are saved to and restored from the project.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using GarraLix.Documents;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator
{
    public partial class ProjectForm : DevExpress.XtraEditors.XtraForm, IDocumentForm
    {
        #region Event Handlers

        /// <summary>
        /// Opens or closes the axis-points grid's hidden-columns window from the check box. The
        /// grid's Show/HideCustomizationForm handlers below write back into this same box. They
        /// only assign Checked when it differs, so the box and the window can't keep raising each
        /// other's events.
        /// </summary>
        private void axisCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.axisCheckEdit.Checked;
            if (check)
            {
                this.axesGridView.ColumnsCustomization();
            }
            else
            {
                this.axesGridView.DestroyCustomization();
            }
        }

        /// <summary>
        /// Runs however the customization window is opened, including from the grid's own column
        /// menu. It titles the window and ticks the check box so the box matches the open window.
        /// The guard keeps CheckedChanged from firing when the box is already ticked.
        /// </summary>
        private void axesGridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            axesGridView.CustomizationForm.Text = "Hidden axis_points Columns";
            if (!this.axisCheckEdit.Checked)
            {
                this.axisCheckEdit.Checked = true;
            }
        }

        /// <summary>
        /// Clears the check box when the window is closed by its own close button. The guard means
        /// CheckedChanged fires only if the box was still ticked, and in that case
        /// DestroyCustomization runs on a window that is already closing.
        /// </summary>
        private void axesGridView_HideCustomizationForm(object sender, EventArgs e)
        {
            if (this.axisCheckEdit.Checked)
            {
                this.axisCheckEdit.Checked = false;
            }
        }

        /// <summary>
        /// Same pairing of check box and customization window as the axis-points grid, here for the
        /// conversion-methods grid.
        /// </summary>
        private void MethodCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.MethodCheckEdit.Checked;
            if (check)
            {
                this.conversionMethodsGridView.ColumnsCustomization();
            }
            else
            {
                this.conversionMethodsGridView.DestroyCustomization();
            }
        }

        /// <summary>
        /// Titles the conversion-methods customization window and ticks its box only if it is not
        /// already ticked, mirroring the axis-points handler.
        /// </summary>
        private void conversionMethodsGridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            conversionMethodsGridView.CustomizationForm.Text = "Hidden Conversionmethod Columns";
            if (!this.MethodCheckEdit.Checked)
            {
                this.MethodCheckEdit.Checked = true;
            }
        }

        private void conversionMethodsGridView_HideCustomizationForm(object sender, EventArgs e)
        {
            if (this.MethodCheckEdit.Checked)
            {
                this.MethodCheckEdit.Checked = false;
            }
        }

        /// <summary>
        /// Same check box to customization-window pairing, for the verbal conversion tables grid.
        /// </summary>
        private void conversionTableCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.conversionTableCheckEdit.Checked;
            if (check)
            {
                this.verbalConversionTablesGridView.ColumnsCustomization();
            }
            else
            {
                this.verbalConversionTablesGridView.DestroyCustomization();
            }
        }

        private void verbalConversionTablesGridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            verbalConversionTablesGridView.CustomizationForm.Text = "Hidden ConversionTable Columns";
            if (!this.conversionTableCheckEdit.Checked)
            {
                this.conversionTableCheckEdit.Checked = true;
            }
        }

        private void verbalConversionTablesGridView_HideCustomizationForm(object sender, EventArgs e)
        {
            if (this.conversionTableCheckEdit.Checked)
            {
                this.conversionTableCheckEdit.Checked = false;
            }
        }

        /// <summary>
        /// Same check box to customization-window pairing, for the record layouts grid.
        /// </summary>
        private void recordLayoutCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.recordLayoutCheckEdit.Checked;
            if (check)
            {
                this.recordLayoutsGridView.ColumnsCustomization();
            }
            else
            {
                this.recordLayoutsGridView.DestroyCustomization();
            }
        }

        private void recordLayoutsGridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            recordLayoutsGridView.CustomizationForm.Text = "Hidden RecordLayout Columns";
            if (!this.recordLayoutCheckEdit.Checked)
            {
                this.recordLayoutCheckEdit.Checked = true;
            }
        }

        private void recordLayoutsGridView_HideCustomizationForm(object sender, EventArgs e)
        {
            if (this.recordLayoutCheckEdit.Checked)
            {
                this.recordLayoutCheckEdit.Checked = false;
            }
        }

        /// <summary>
        /// Same check box to customization-window pairing, for the group grid. The group-grid
        /// handlers below follow the identical show/hide pattern.
        /// </summary>
        private void groupCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.groupCheckEdit.Checked;
            if (check)
            {
                this.groupGridView.ColumnsCustomization();
            }
            else
            {
                this.groupGridView.DestroyCustomization();
            }
        }
     
        private void groupGridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            groupGridView.CustomizationForm.Text = "Hidden Group Columns";
            if (!this.groupCheckEdit.Checked)
            {
                this.groupCheckEdit.Checked = true;
            }
        }

        private void groupGridView_HideCustomizationForm(object sender, EventArgs e)
        {
            if (this.groupCheckEdit.Checked)
            {
                this.groupCheckEdit.Checked = false;
            }
        }

        private void recordLayoutsGridControl_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the unbound coefficients column, and only on reads (IsGetData), so cell edits are
        /// not stored. The row handle is mapped through GetDataSourceRowIndex, so sorting or
        /// filtering still finds the right object. This relies on the grid being bound to
        /// project.ConversionMethods in the same order.
        /// </summary>
        private void conversionMethodsGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column == conversionMethodCoeffsgridColumn && e.IsGetData)
            {
                ConversionMethod conversionMethod = project.ConversionMethods[conversionMethodsGridView.GetDataSourceRowIndex(e.RowHandle)];
                e.Value = conversionMethod.Summary;
            }
        }
        #endregion Event Handlers


        private void projectGridPopupmenu_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// One Leave handler shared by all tab pages; the sender tells which page was left.
        /// Unticking that page's check box raises its CheckedChanged. For the axis, conversion
        /// method, conversion table, record layout and group pages, that calls
        /// DestroyCustomization, so no hidden-columns window stays open for a page that is no
        /// longer shown. A sender matching no page does nothing.
        /// </summary>
        private void measurementsTabPage_Leave(object sender, EventArgs e)
        {
            if (sender == measurementsTabPage)
            {
                if (measurementCheckEdit.Checked)
                    measurementCheckEdit.Checked = false;
            }
            else if (sender == characteristicsTabPage)
            {
                if (characteristicCheckEdit.Checked)
                    characteristicCheckEdit.Checked = false;
            }
            else if (sender == axisptsTabPage)
            {
                if (axisCheckEdit.Checked)
                    axisCheckEdit.Checked = false;

            }
            else if (sender == conversionMethodsTabPage)
            {
                if (MethodCheckEdit.Checked)
                    MethodCheckEdit.Checked = false;
            }
            else if (sender == verbalConversionTablesTabPage)
            {
                if (conversionTableCheckEdit.Checked)
                    conversionTableCheckEdit.Checked = false;
            }
            else if (sender == recordLayoutsTabPage)
            {
                if (recordLayoutCheckEdit.Checked)
                    recordLayoutCheckEdit.Checked = false;
            }
            else if (sender == groupTabPage)
            {
                if (groupCheckEdit.Checked)
                    groupCheckEdit.Checked = false;
            }
        }

        /// <summary>
        /// Acts only on the tab that is currently selected, and only on the first selected row,
        /// even if several are selected. InGroup counts how many groups reference the item; it is
        /// kept up to date by UpdateMCDInGroupStates. A count of 0 means there is nothing to find,
        /// so an error box is shown instead of searching. On the group tab it looks for parent
        /// groups that list the selected group as a subgroup. Other tabs do nothing.
        /// </summary>
        private void goToGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTabPage == measurementsTabPage)
            {
                Measurement[] measuments = GetSelectedObjects<Measurement>(measurementsGridView);
                if (measuments.Length >= 1)
                {
                    if (measuments[0].InGroup > 0)
                        LocateIntoGroup((int)GroupElementKind.Measurement, measuments[0].Name);
                    else
                        MessageBox.Show(string.Format("Item {0} does not exist in any groups.", measuments[0].Name), "Error", MessageBoxButtons.OK);
                }
            }
            else if (tabControl.SelectedTabPage == characteristicsTabPage)
            {
                Characteristic[] characteristics = GetSelectedObjects<Characteristic>(characteristicsGridView);
                if (characteristics.Length >= 1)
                {
                    if (characteristics[0].InGroup > 0)
                        LocateIntoGroup((int)GroupElementKind.Characteristic, characteristics[0].Name);
                    else
                        MessageBox.Show(string.Format("Item {0} does not exist in any groups.", characteristics[0].Name), "Error", MessageBoxButtons.OK);
                }
            }
            else if (tabControl.SelectedTabPage == groupTabPage)
            {
                Group[] groups = GetSelectedObjects<Group>(groupGridView);
                if (groups.Length >= 1)
                {
                    if (groups[0].InGroup > 0)
                        LocateIntoGroup((int)GroupElementKind.Group, groups[0].Name);
                    else
                        MessageBox.Show(string.Format("Item {0} does not exist in any groups.", groups[0].Name), "Error", MessageBoxButtons.OK);
                }
            }

        }

        private void CreateNewItem_Click(object sender, EventArgs e)
        {
            CreateItem();
        }

        private void DeleteItem_Click(object sender, EventArgs e)
        {
            EditDelete();
        }

        private void CopyItem_Click(object sender, EventArgs e)
        {
            EditCopy();
        }

        private void PasteItem_Click(object sender, EventArgs e)
        {
            EditPaste();
        }

        private void SelectItem_Click(object sender, EventArgs e)
        {
        }

        private void SelectAllItem_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void EditItem_Click(object sender, EventArgs e)
        {
            EditProperties();
        }

        /// <summary>
        /// Moves a group reference from the measurement list to the characteristic list after a
        /// measurement was converted. Names are matched exactly, so case matters here, unlike
        /// UpdateGroupElement. Example: group G has RefMeasurements [A, B], old name A, new name
        /// A2. G ends with RefMeasurements [B] and A2 appended to RefCharacteristis. Either name
        /// being null or empty makes this a no-op.
        /// </summary>
        private void UpdateGroupFromMeasurementToCharacteristic(string oldMeasurementName, string newCharacteristicName)
        {
            if (string.IsNullOrEmpty(oldMeasurementName) || string.IsNullOrEmpty(newCharacteristicName))
            {
                return;
            }

            foreach (Group group in project.Groups)
            {
                foreach (GroupElement measurement in group.RefMeasurements)
                {
                    if (measurement.Name == oldMeasurementName)
                    {
                        // The break right after Remove stops the inner loop before it would
                        // enumerate the modified collection again. It also means at most one
                        // matching entry per group is moved.
                        group.RefMeasurements.Remove(measurement);
                        if(!string.IsNullOrEmpty(newCharacteristicName))
                            group.RefCharacteristis.Add(new GroupElement(newCharacteristicName));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the method above: moves a group reference from the characteristic list to the
        /// measurement list, with exact, case-sensitive name matching. The loop variable named
        /// measurement actually walks RefCharacteristis.
        /// </summary>
        private void UpdateGroupFromCharacteristicToMeasurement(string oldCharacteristicName, string newMeasurementName)
        {
            if (string.IsNullOrEmpty(oldCharacteristicName) || string.IsNullOrEmpty(newMeasurementName))
            {
                return;
            }

            foreach (Group group in project.Groups)
            {
                foreach (GroupElement measurement in group.RefCharacteristis)
                {
                    if (measurement.Name == oldCharacteristicName)
                    {
                        group.RefCharacteristis.Remove(measurement);
                        if (!string.IsNullOrEmpty(newMeasurementName))
                            group.RefMeasurements.Add(new GroupElement(newMeasurementName));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Renames or removes every group's reference to one item. type picks the list:
        /// measurements, characteristics or subgroups. Names are compared case-insensitively
        /// through ToLower. An empty newRefName deletes the reference without adding a new one. The
        /// new entry is appended, so its position changes. Example: SubGroups [x, Y, z], old "y",
        /// new "W" gives [x, z, W]. Only the first match per group is handled because of the break.
        /// </summary>
        private void UpdateGroupElement(int type, string oldRefName, string newRefName)
        {
            if (string.IsNullOrEmpty(oldRefName))
            {
                return;
            }

            foreach (Group group in project.Groups)
            {
                if (type == (int)GroupElementKind.Measurement)
                {
                    foreach (GroupElement measurement in group.RefMeasurements)
                    {
                        if (measurement.Name.ToLower() == oldRefName.ToLower())
                        {
                            group.RefMeasurements.Remove(measurement);
                            if (!string.IsNullOrEmpty(newRefName))
                                group.RefMeasurements.Add(new GroupElement(newRefName));
                            break;
                        }
                    }
                }else if(type == (int)GroupElementKind.Characteristic)
                {
                    foreach (GroupElement measurement in group.RefCharacteristis)
                    {
                        if (measurement.Name.ToLower() == oldRefName.ToLower())
                        {
                            group.RefCharacteristis.Remove(measurement);
                            if (!string.IsNullOrEmpty(newRefName))
                                group.RefCharacteristis.Add(new GroupElement(newRefName));
                            break;
                        }
                    }

                }
                if (type == (int)GroupElementKind.Group)
                {
                    foreach (GroupElement measurement in group.SubGroups)
                    {
                        if (measurement.Name.ToLower() == oldRefName.ToLower())
                        {
                            group.SubGroups.Remove(measurement);
                            if (!string.IsNullOrEmpty(newRefName))
                                group.SubGroups.Add(new GroupElement(newRefName));
                            break;
                        }
                    }

                }
            }
            // Refreshes only the group grid. The InGroup counters shown in the measurement and
            // characteristic grids are not touched here.
            groupGridView.RefreshData();
        }

        /// <summary>
        /// Finds every group row whose list for the given kind holds refName, compared
        /// case-insensitively. It selects all of them on the group tab, opens the properties editor
        /// for the first match, and shows the subgroup tab page for that kind. If nothing matches,
        /// the current tab and selection stay as they are, apart from the group grid selection
        /// already cleared at the start.
        /// </summary>
        private void LocateIntoGroup(int type, string refName)
        {
            groupGridView.ClearSelection();
            List<int> groupInds = new List<int>();
            // Row handles 0 to RowCount-1 are the grid's visible data rows in display order. The
            // collected handles can therefore go straight to SelectRow. Each handle is mapped to a
            // list index only to read the Group.
            for (int i = 0; i < groupGridView.RowCount;i++ )
            {
                // The data source must be an IList<Group>; the as-cast gives null for any other
                // type. A group with null in that slot is skipped.
                IList<Group> dataSource = groupGridView.DataSource as IList<Group>;
                Group group = dataSource[groupGridView.GetDataSourceRowIndex(i)];
                if(group==null)
                {
                    continue;
                }
                if (type == (int)GroupElementKind.Measurement)
                {
                    foreach (GroupElement measurement in group.RefMeasurements)
                    {
                        if (measurement.Name.ToLower() == refName.ToLower())
                        {
                            groupInds.Add(i);
                        }
                    }
                }
                else if (type == (int)GroupElementKind.Characteristic)
                {
                    foreach (GroupElement characteristic in group.RefCharacteristis)
                    {
                        if (characteristic.Name.ToLower() == refName.ToLower())
                        {
                            groupInds.Add(i);
                        }
                    }
                }
                else if(type == (int)GroupElementKind.Group)
                {
                    foreach (GroupElement subgroup in group.SubGroups)
                    {
                        if (subgroup.Name.ToLower() == refName.ToLower())
                        {
                            groupInds.Add(i);
                        }
                    }
                }
            }

            // Nothing is switched or selected unless at least one group matched. The first match
            // in display order is the one opened in the editor.
            if (groupInds.Count > 0)
            {
                tabControl.SelectedTabPage = groupTabPage;
                groupGridView.ClearSelection();
                groupGridView.Focus();
                for (int j = 0; j < groupInds.Count;j++ )
                {
                    groupGridView.SelectRow(groupInds[j]);
                }
                IList<Group> datas = groupGridView.DataSource as IList<Group>;
                // The row handle is turned back into a data-source index so the editor receives
                // the Group object itself, not the grid row.
                EditProperties(new Group[] { datas[groupGridView.GetDataSourceRowIndex(groupInds[0])] });

                if (type == (int)GroupElementKind.Measurement)
                    subgroupTabControl.SelectedTabPage = refMeasurementTabPage;
                else if (type == (int)GroupElementKind.Characteristic)
                    subgroupTabControl.SelectedTabPage = refCharacteristicTabPage;
                else if (type == (int)GroupElementKind.Group)
                    subgroupTabControl.SelectedTabPage = subGroupTabPage;
            }
        }

        /// <summary>
        /// Fills the two unbound measurement columns. The in-group cell shows the reference count,
        /// for example InGroup 2 shows "Y(2)" and 0 shows "N". The manual flag shows "Y" or "N".
        /// The row is found through GetDataSourceRowIndex in project.Measurements, which assumes
        /// that list is the grid's source.
        /// </summary>
        private void measurementsGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column == measurementInGroupGridColumn || e.Column == measurementManualFlag)
            {
                if (e.IsGetData)
                {
                    Measurement measurement = project.Measurements[measurementsGridView.GetDataSourceRowIndex(e.RowHandle)];
                    if (e.Column == measurementInGroupGridColumn)
                        e.Value = measurement.InGroup > 0 ? string.Format("Y({0})", measurement.InGroup) : "N";
                    else if (e.Column == measurementManualFlag)
                        e.Value = measurement.ManualFlag ? "Y" : "N";
                }
            }
        }

        /// <summary>
        /// Same as the measurement handler, for project.Characteristics: an in-group cell like
        /// "Y(3)" or "N", plus a Y/N manual flag.
        /// </summary>
        private void characteristicsGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column == characteristicInGroupGridColumn || e.Column == characteristicManulFlag)
            {
                if (e.IsGetData)
                {
                    Characteristic characteristic = project.Characteristics[characteristicsGridView.GetDataSourceRowIndex(e.RowHandle)];
                    if (e.Column == characteristicInGroupGridColumn)
                        e.Value = characteristic.InGroup > 0 ? string.Format("Y({0})", characteristic.InGroup) : "N";
                    else if (e.Column == characteristicManulFlag)
                        e.Value = characteristic.ManualFlag ? "Y" : "N";
                }
            }
        }

        /// <summary>
        /// Keeps the InGroup counters consistent when a group's content changes. First it subtracts
        /// one for every item oldGroup referenced, then it adds one for every item newGroup
        /// references. A null oldGroup therefore only adds and a null newGroup only subtracts.
        /// Example: M has InGroup 1 and C has 0. A group edited from [M] to [M, C] leaves M at 1
        /// and C at 1. Names are looked up as keys in projectDictionary.McdNames and GroupNames.
        /// </summary>
        public bool UpdateMCDInGroupStates(Group oldGroup, Group newGroup)
        {
            if (oldGroup != null)
            {
                foreach (GroupElement measurement in oldGroup.RefMeasurements)
                {
                    // Names that are no longer registered are skipped on the subtract pass without
                    // an error. Counts never go below 0 because of the > 0 checks.
                    if (projectDictionary.McdNames.ContainsKey(measurement.Name))
                    {
                        Measurement meas = projectDictionary.McdNames[measurement.Name] as Measurement;
                        // A name registered under the other kind gives null from the as-cast and
                        // is skipped. The same applies in the add pass, where it is neither
                        // counted nor reported.
                        if (meas != null && meas.InGroup > 0)
                            meas.InGroup = meas.InGroup - 1;
                    }
                }
                foreach (GroupElement characteristic in oldGroup.RefCharacteristis)
                {
                    if (projectDictionary.McdNames.ContainsKey(characteristic.Name))
                    {
                        Characteristic cha = projectDictionary.McdNames[characteristic.Name] as Characteristic;
                        if (cha != null && cha.InGroup > 0 && cha.InGroup > 0)
                            cha.InGroup = cha.InGroup - 1;
                    }
                }

                foreach (GroupElement group in oldGroup.SubGroups)
                {
                    if (projectDictionary.GroupNames.ContainsKey(group.Name) && projectDictionary.GroupNames[group.Name].InGroup > 0)
                        projectDictionary.GroupNames[group.Name].InGroup = projectDictionary.GroupNames[group.Name].InGroup - 1;
                }

            }

            if (newGroup != null)
            {
                foreach (GroupElement measurement in newGroup.RefMeasurements)
                {
                    if (projectDictionary.McdNames.ContainsKey(measurement.Name))
                    {
                        Measurement meas = projectDictionary.McdNames[measurement.Name] as Measurement;
                        if (meas!=null)
                            meas.InGroup = meas.InGroup + 1;
                    }
                    else
                    {
                        // Returns false at the first unknown name in newGroup. Counts already
                        // adjusted by this call stay as they are, and the grids are not refreshed
                        // on this path.
                        MessageBox.Show(string.Format("Measurement '{0}' does not exist, Please delete it first ", measurement.Name), "Error", MessageBoxButtons.OK);
                        return false;
                    }
                }
                foreach (GroupElement characteristic in newGroup.RefCharacteristis)
                {
                    if (projectDictionary.McdNames.ContainsKey(characteristic.Name))
                    {
                        Characteristic cha = projectDictionary.McdNames[characteristic.Name] as Characteristic;
                        if(cha!=null)
                            cha.InGroup = cha.InGroup + 1;
                    }
                    else
                    {
                        MessageBox.Show(string.Format("Characteristics  '{0}' does not exist, Please delete it first ", characteristic.Name), "Error", MessageBoxButtons.OK);
                        return false;
                    }
                }

                // Subgroups are resolved through GroupNames, not McdNames. Every group listed as a
                // subgroup gains one InGroup reference.
                foreach (GroupElement group in newGroup.SubGroups)
                {
                    if (projectDictionary.GroupNames.ContainsKey(group.Name))
                        projectDictionary.GroupNames[group.Name].InGroup = projectDictionary.GroupNames[group.Name].InGroup + 1;
                    else
                    {
                        MessageBox.Show(string.Format("Subgroup  '{0}' does not exist, Please delete it first ", group.Name), "Error", MessageBoxButtons.OK);
                        return false;
                    }
                }
            }
            // Runs only when every name in newGroup resolved. The refresh makes the unbound "Y(n)"
            // cells show the new counts.
            measurementsGridView.RefreshData();
            characteristicsGridView.RefreshData();
            groupGridView.RefreshData();
            return true;
        }

       
        /// <summary>
        /// Shows the axis-points manual flag as "Y" or "N". The row is found by data-source index
        /// in project.AxisPoints.
        /// </summary>
        private void axesGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column == axisPointsManulFlag && e.IsGetData)
            {
                AxisPoints axisPoint = project.AxisPoints[axesGridView.GetDataSourceRowIndex(e.RowHandle)];
                e.Value = axisPoint.ManualFlag ? "Y" : "N";
            }
        }

        /// <summary>
        /// Prepares the grid context menu each time it opens. Both move items start disabled, and
        /// each is enabled only on its own tab. Enabling depends only on the selection result being
        /// non-null, not on its length. The click handlers deal with an empty selection themselves.
        /// </summary>
        private void projectGridPopupmenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            moveToCharacteristicItem.Enabled = false;
            moveToMeasurementItem.Enabled = false;

            if (tabControl.SelectedTabPage == measurementsTabPage)
            {
                
                Measurement[] measuments = GetSelectedObjects<Measurement>(measurementsGridView);
                if (measuments != null)
                {
                    GoToGroupItem.Enabled = true;
                    moveToCharacteristicItem.Enabled = true;
                }
                else
                    GoToGroupItem.Enabled = false;
            }
            else if (tabControl.SelectedTabPage == characteristicsTabPage)
            {
                Characteristic[] characteristics = GetSelectedObjects<Characteristic>(characteristicsGridView);
                if (characteristics != null)
                {
                    GoToGroupItem.Enabled = true;
                    moveToMeasurementItem.Enabled = true;
                }
                else
                    GoToGroupItem.Enabled = false;
            }
            else if (tabControl.SelectedTabPage == groupTabPage)
            {
                Group[] groups = GetSelectedObjects<Group>(groupGridView);
                if (groups != null)
                    GoToGroupItem.Enabled = true;
                else
                    GoToGroupItem.Enabled = false;
            }
            else
            {
                GoToGroupItem.Enabled = false;
            }
               
        }

        /// <summary>
        /// Converts the selected measurements into characteristics by calling CreateCharacteristic
        /// once per measurement. For a single item, the properties dialog is shown first. OK
        /// registers the characteristic, swaps the objects in the project lists, moves the group
        /// references to the possibly edited name, and marks the project changed. Cancel
        /// re-registers the measurements through UpdateMeasurementState, since their names were
        /// already removed. For several items there is no dialog and the conversion is applied to
        /// all of them directly.
        /// </summary>
        private void moveToCharacteristicItem_Click(object sender, EventArgs e)
        {
            Characteristic ncharacteristic = null;
            List<Characteristic> ncharacteristics = new List<Characteristic>();
            Measurement[] measuments = GetSelectedObjects<Measurement>(measurementsGridView);
            if (measuments != null && measuments.Length > 0)
            {              
                foreach (Measurement measurement in measuments)
                {
                    ncharacteristic = CreateCharacteristic(measurement);
                    ncharacteristics.Add(ncharacteristic);
                    // Each measurement name is removed from McdNames before any dialog is shown.
                    // The name is then free for the new characteristic, and the dialog receives
                    // McdNames without it.
                    projectDictionary.McdNames.Remove(measurement.Name);
                   
                }

                if (ncharacteristics.Count == 1)
                {
                    InitDefaultLayOut(0);
                    CharacteristicPropertiesForm editForm = new CharacteristicPropertiesForm(ncharacteristics[0], "Create New Characteristic", project.RecordLayouts, project.ConversionMethods, project.Measurements, project.AxisPoints, projectDictionary.McdNames, asap2ReservedWords, project.GlobalOffsetAddress, project.InterfaceDatas);
                    if (editForm.ShowDialog() == DialogResult.OK)
                    {
                        // The new object is registered before it is added and before the
                        // measurement is removed. The group update below uses the characteristic's
                        // current name, so a rename made in the dialog reaches the groups.
                        projectDictionary.UpdateCharacteristicState(ncharacteristics[0]);
                        project.Characteristics.Add(ncharacteristics[0]);
                        project.Measurements.Remove(measuments[0]);

                        UpdateGroupFromMeasurementToCharacteristic(measuments[0].Name, ncharacteristics[0].Name);
                        characteristicsGridControl.RefreshDataSource();
                        measurementsGridControl.RefreshDataSource();
                        groupGridControl.RefreshDataSource();
                        project.Changed = true;
                    }
                    else
                    {
                        foreach (Measurement measurement in measuments)
                        {
                            projectDictionary.UpdateMeasurementState(measurement);
                        }
                    }
                }
                else if (ncharacteristics.Count > 1)
                {
                    // In the batch path every new characteristic is added and registered before
                    // any measurement is removed.
                    project.Characteristics.AddRange(ncharacteristics);
                    foreach (Characteristic characteristic in ncharacteristics)
                    {
                        projectDictionary.UpdateCharacteristicState(characteristic);
                    }

                    // ncharacteristics holds one entry per measurement, built in the same order.
                    // Index i therefore pairs each measurement with its own converted
                    // characteristic when moving group references.
                    int i = 0;
                    foreach (Measurement measurement in measuments)
                    {
                        project.Measurements.Remove(measurement);
                        if (i < ncharacteristics.Count)
                            UpdateGroupFromMeasurementToCharacteristic(measurement.Name, ncharacteristics[i++].Name);
                    }
                    characteristicsGridControl.RefreshDataSource();
                    measurementsGridControl.RefreshDataSource();
                    groupGridControl.RefreshDataSource();
                    project.Changed = true;
                }
            }
            else
            {
                MessageBox.Show("There is no measument being selected", "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Mirror of the measurement-to-characteristic conversion. The single-item path shows the
        /// measurement properties dialog and re-registers the characteristics on cancel. The batch
        /// path converts all of them without a dialog.
        /// </summary>
        private void moveToMeasurementItem_Click(object sender, EventArgs e)
        {
            Measurement nmeasurement = null;           
            List<Measurement> nmeasurements = new List<Measurement>();
            Characteristic[] characteristics = GetSelectedObjects<Characteristic>(characteristicsGridView);
            if (characteristics != null && characteristics.Length > 0)
            {
                foreach (Characteristic characteristic in characteristics)
                {
                    nmeasurement = CreateMeasurement(characteristic);
                    nmeasurements.Add(nmeasurement);
                    // Frees each characteristic's name in McdNames so the new measurement can keep
                    // it. Both the cancel branch and the batch branch register names again
                    // afterwards.
                    projectDictionary.McdNames.Remove(characteristic.Name);
                }

                if (nmeasurements.Count == 1)
                {
                    InitDefaultLayOut(0);
                    MeasurementPropertiesForm editForm = new MeasurementPropertiesForm(nmeasurements[0], "Create New Measurement", project.ConversionMethods,projectDictionary.McdNames, asap2ReservedWords, project.GlobalOffsetAddress, project.InterfaceDatas);
                    if (editForm.ShowDialog() == DialogResult.OK)
                    {
                        projectDictionary.UpdateMeasurementState(nmeasurements[0]);
                        project.Measurements.Add(nmeasurements[0]);
                        project.Characteristics.Remove(characteristics[0]);
                        UpdateGroupFromCharacteristicToMeasurement(characteristics[0].Name, nmeasurements[0].Name);
                        characteristicsGridControl.RefreshDataSource();
                        measurementsGridControl.RefreshDataSource();
                        groupGridControl.RefreshDataSource();
                        project.Changed = true;
                    }
                    else
                    {
                        foreach (Characteristic characteristic in characteristics)
                        {
                            projectDictionary.UpdateCharacteristicState(characteristic);
                        }
                    }
                }
                else if (nmeasurements.Count > 1)
                {
                    project.Measurements.AddRange(nmeasurements);
                    foreach (Measurement measurement in nmeasurements)
                    {
                        projectDictionary.UpdateMeasurementState(measurement);
                    }

                    // nmeasurements is built one per characteristic in the same order. The counter
                    // pairs each removed characteristic with its converted measurement for the
                    // group-reference move.
                    int i = 0;
                    foreach (Characteristic characteristic in characteristics)
                    {
                        project.Characteristics.Remove(characteristic);
                        if (i < nmeasurements.Count)
                            UpdateGroupFromCharacteristicToMeasurement(characteristic.Name, nmeasurements[i++].Name);
                    }
                    characteristicsGridControl.RefreshDataSource();
                    measurementsGridControl.RefreshDataSource();
                    groupGridControl.RefreshDataSource();
                    project.Changed = true;
                }

            }
            else
            {
                MessageBox.Show("There is no characteristic being selected", "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Resets Included on a variable and, recursively, on every descendant. A null
        /// childVariables marks a leaf. Very deep nesting means equally deep recursion.
        /// </summary>
        private void InitializeVariableState(Variable variable)
        {
            variable.Included = VariableIncludedState.NONE_INCLUDED;
            if (variable.childVariables != null)
            {
                foreach (Variable childVar in variable.childVariables)
                {
                    InitializeVariableState(childVar);
                }
            }
        }

        /// <summary>
        /// Sets every module and every variable in each module's TreeVariables, with their
        /// descendants, to NONE_INCLUDED. It does nothing when no symbols are loaded.
        /// </summary>
        public void InitializeAllVariableState()
        {
            if(project.Symbols == null)
            {
                return;
            }

            // initialize included flag attribute of each variable
            foreach (Module module in project.Symbols.Values)
            {
                module.Included = VariableIncludedState.NONE_INCLUDED;
                foreach (Variable variable in module.TreeVariables.Values)
                {
                    InitializeVariableState(variable);
                }
            }
        }

        /// <summary>
        /// On closing, calls SetAssociatedArrayAlias with false for each module that has variables.
        /// This happens only when symbols are loaded and at least one enum association exists.
        /// </summary>
        private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (project.Symbols != null && project.EnumAssociatioans.Count > 0)
            {
                foreach (Module module in project.Symbols.Values)
                {
                    if (module.Variables.Count > 0)
                    {
                        SetAssociatedArrayAlias(module, false);
                    }
                }
            }
        }


        /// <summary>
        /// Saves the symbol panel's visibility and docking and the grids' column layout into the
        /// project. The stored indexes are cleared first, so only the current layout remains. Only
        /// visible columns are recorded, by column Name and VisibleIndex. ShowDisplay treats a
        /// column with no entry as hidden.
        /// </summary>
        public void SaveDisplay()
        {
            project.SymbolSourcePanVisable = symbolSourcePanel.Visibility;
            project.SymbolSourcePanDockingStype = symbolSourcePanel.Dock;
            project.ClearColumnIndex();
            foreach (DevExpress.XtraGrid.Views.Grid.GridView gridView in gridViewAry)
            {
                foreach (GridColumn column in gridView.Columns)
                {
                    if (column.Visible)
                        project.SetColumnIndex(column.Name, column.VisibleIndex);
                }
            }
        }

        /// <summary>
        /// Restores what SaveDisplay stored. Panel properties are assigned only when they differ.
        /// If no column index was saved, every column keeps the layout set in the designer.
        /// Otherwise each column with a saved entry is made visible and moved, and each column
        /// without one is hidden. Example: saved {colA: 0, colB: 1} for a grid holding colA, colB
        /// and colC shows A then B and hides C.
        /// </summary>
        public void ShowDisplay()
        {
            if (symbolSourcePanel.Dock != project.SymbolSourcePanDockingStype)
                symbolSourcePanel.Dock = project.SymbolSourcePanDockingStype;
            if (symbolSourcePanel.Visibility != project.SymbolSourcePanVisable)
                symbolSourcePanel.Visibility = project.SymbolSourcePanVisable;
            if (project.IsColumnIndexEmpty())
                return;
            int index;
            foreach (DevExpress.XtraGrid.Views.Grid.GridView gridView in gridViewAry)
            {
                foreach (GridColumn column in gridView.Columns)
                {
                    // The column is made visible before its index is set, and each property is
                    // assigned only when its value differs.
                    if (project.GetColumnIndex(column.Name, out index))
                    {
                        if (!column.Visible)
                            column.Visible = true;
                        if (index != column.VisibleIndex)
                            column.VisibleIndex = index;
                    }
                    else
                        column.Visible = false;
                }

            }
        }
        #region Dispose
        /// <summary>
        /// Disposes the designer's components container when disposing is true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
    }
}
