/*
 * Drives the project form's dock panels and grids. It filters and rebuilds the symbol tree,
 * switches it between tree and flat display and cycles its sort order. It builds enum associations
 * by dragging array variables onto the enum grid, then applies or cancels them. It edits groups by
 * dragging characteristics, measurements and groups into the group editor, colours rows by item
 * state, jumps from a symbol to its matching grid row, and keeps the column-customization windows
 * in step with their check boxes. FilterTreeView and FilterVariable share filterNodeList and
 * filterTreeLayer. The drag sources share groupMouseDownPoint, which a mouse press sets and a
 * mouse move or release clears. The group editor handlers share currentGroup, editGroup and
 * bNewGroup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraLix.Documents;
using GarraLix.UserMessages;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator
{
	public partial class ProjectForm : XtraForm, IDocumentForm
	{
		// The filter method
		private void FilterTreeView()
		{
			// A null and an empty filter text are both treated as "no filter" by the checks below.
			string filterStr = filterEditBox.Text;

			// With no symbols loaded, the panel caption, hint and nodes are all cleared, so no
			// stale tree from an earlier map file stays on screen.
			if (project.Symbols == null)
			{
				this.symbolSourcePanel.Text = null;
				this.symbolSourcePanel.Hint = null;
                this.symbolSourceTreeList.ClearNodes();
				return;
			}
			// Just show tree when the conditions are null
			if (string.IsNullOrEmpty(filterStr) && ShowMode == ShowModeEnum.TreeMode)
			{
                // Only tree mode takes this shortcut. In flat mode an empty filter still falls
                // through to the loop below, so the flat listing is always built by
                // FilterVariable.
                RefreshSymbolSourceTree();
				return;
			}
            
			bool nocase = true;

			// The true above is always overwritten; case-insensitive matching follows the check
			// box.
			nocase = nocaseCheckEdit.Checked;
			this.Cursor = Cursors.WaitCursor;
			// Node additions are batched until EndUnboundLoad in the finally block, which runs
			// even if FilterVariable throws.
			this.symbolSourceTreeList.BeginUnboundLoad();
			// Disable the sort
			this.symbolSourceTreeList.BeginSort();
			// A rebuilt tree always starts unsorted: the column's sort order, the sort button
			// image and SortType are reset together, so the next sort click starts again from
			// ascending.
			this.symbolSourceTreeList.Columns[0].SortOrder = SortOrder.None;
			this.sortButton.ImageIndex = -1;
			this.SortType = ProjectForm.SortTypeEnum.SortNull;
			this.symbolSourceTreeList.EndSort();

			try
			{
				this.symbolSourceTreeList.ClearNodes();

				// Clear last data
				this.filterNodeList[0].isAppended = false;
				// Slot 0 of filterNodeList is reset so that no node from a previous pass is
				// carried into this one.
				this.filterNodeList[0].node = null;

				// Refresh tree by filter string                        
				foreach (var o in project.Symbols.Values)
				{
                    // Modules without tree variables get no entry. For each other module, layer 1
                    // of filterNodeList is primed with its name and module before FilterVariable
                    // runs, with isAppended false and a null node meaning no tree node exists for
                    // it yet.
                    if (o.TreeVariables.Count > 0)
					{
						this.filterTreeLayer = 1;

						this.filterNodeList[this.filterTreeLayer].isAppended = false;
						this.filterNodeList[this.filterTreeLayer].name = o.Name;
						this.filterNodeList[this.filterTreeLayer].node = null;
						this.filterNodeList[this.filterTreeLayer].module = o;

						this.FilterVariable(o, filterStr, nocase);
					}
				}
			}
			finally
			{
				// Runs after partial failures too, so the tree always leaves unbound-load mode and
				// the wait cursor is always restored.
				this.symbolSourceTreeList.EndUnboundLoad();
				string panelString;
				if (string.IsNullOrEmpty(filterStr))
				{
					panelString = "All Variables";
				}
				else
				{
					// For example, a filter of spd gives the caption All Variables --( Filtered By
					// "spd" ).
					panelString = "All Variables --( Filtered By \"" + filterStr + "\" )";
				}
				this.symbolSourcePanel.Text = panelString;
				this.symbolSourcePanel.Hint = "the followings are the variables in the " + SymbolFileName;
				this.Cursor = Cursors.Default;
			}
		}

		private void ProjectForm_Shown(object sender, System.EventArgs e)
		{
			nocaseCheckEdit.Checked = true;
			filterEditBox.Text = null;

			if (this.symbolSourcePanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
			{
				// The width is set only when the panel is visible; a hidden panel keeps its size.
				this.symbolSourcePanel.Width = 240;
			}
			// Shows all symbols in symbols dock panel as Tree mode when Initialize window
			ShowMode = ShowModeEnum.TreeMode;
			// Starting at SortNull means the first sort click gives an ascending order.
			SortType = SortTypeEnum.SortNull;
		}

		// The button event of display model
		private void modeButton_Click(object sender, EventArgs e)
		{
			// Disable the sort
			symbolSourceTreeList.BeginSort();

			string buttonName;
			// TreeMode and FlatMode swap, and the label names the mode just entered.
			switch (ShowMode)
			{
                case ShowModeEnum.TreeMode:
                    ShowMode = ShowModeEnum.FlatMode;
                    buttonName = "Flat Mode";
                    break;
                case ShowModeEnum.FlatMode:
                    ShowMode = ShowModeEnum.TreeMode;
                    buttonName = "Tree Mode";
                    break;
                default:
                    ShowMode = ShowModeEnum.FlatMode;
                    buttonName = "Tree Mode";
                    break;
			}

			// The nodes are rebuilt for the new mode while sorting is suspended by BeginSort.
			// FilterTreeView also drops any active sort order.
			FilterTreeView();
			symbolSourceTreeList.EndSort();
			// The view scrolls back to the first node, because the old scroll position belongs to
			// the previous node layout.
			symbolSourceTreeList.TopVisibleNodeIndex = 0;

			if (buttonName == "Tree Mode")
			{
				// The image index follows the label: 2 for tree mode, 3 for flat mode.
				modeButton.ImageIndex = 2;
			}
			else
			{
				modeButton.ImageIndex = 3;
			}
			modeButton.Text = buttonName;
		}

		// The event of sorting the symbols
		private void sortButton_Click(object sender, EventArgs e)
		{
			symbolSourceTreeList.BeginSort();
			Cursor = Cursors.WaitCursor;

			// Each click moves one step through the cycle none → ascending → descending → none,
			// updating the column order, button image and SortType together.
			switch (SortType)
			{
                case SortTypeEnum.SortNull:
                    symbolSourceTreeList.Columns[0].SortOrder = SortOrder.Ascending;
                    sortButton.ImageIndex = 0;
                    SortType = SortTypeEnum.SortAsc;
                    break;
                case SortTypeEnum.SortAsc:
                    symbolSourceTreeList.Columns[0].SortOrder = SortOrder.Descending;
                    sortButton.ImageIndex = 1;
                    SortType = SortTypeEnum.SortDesc;
                    break;
                case SortTypeEnum.SortDesc:
                    symbolSourceTreeList.Columns[0].SortOrder = SortOrder.None;
                    sortButton.ImageIndex = -1;
                    SortType = SortTypeEnum.SortNull;
                    // Go back to the initial state
                    FilterTreeView();
                    break;
                default:
                    symbolSourceTreeList.Columns[0].SortOrder = SortOrder.None;
                    sortButton.ImageIndex = -1;
                    SortType = SortTypeEnum.SortNull;
                    break;
			}

			symbolSourceTreeList.EndSort();
			Cursor = Cursors.Default;
			// Scrolls to the top, since reordering moves the visible nodes.
			symbolSourceTreeList.TopVisibleNodeIndex = 0;
		}

		private void enumGridControl_DragEnter(object sender, DragEventArgs e)
		{
			// Every drag over the enum grid is accepted as a copy; the drop handler decides what
			// data is usable.
			e.Effect = DragDropEffects.Copy;
		}

		private void enumGridControl_DragDrop(object sender, DragEventArgs e)
		{
			// Only a multi-selection dragged from a tree list is used; any other dropped data is
			// ignored.
			TreeListMultiSelection selects = e.Data.GetData(typeof(TreeListMultiSelection)) as TreeListMultiSelection;
			if (selects == null)
			{
				return;
			}
			// Each selected node needs a one-dimensional array variable whose own parent is not an
			// array and whose first element is not itself an array. Any other node is skipped.
			foreach (TreeListNode node in selects)
			{
				// An exception on any node, for example from an element list with no first entry,
				// silently ends the whole drop. Associations already added for earlier nodes stay
				// in place.
				try
				{
					Variable selected = node.Tag as Variable;
					if (selected == null)
					{
						continue;
					}
					// Check whether the drag object is a array
					if (!(selected.Type is CArray))
					{
						continue;
					}
					// Check whether the parent is a array
					Variable parent = selected.ParentVarialbe;
					if (parent != null && parent.Type is CArray)
					{
						continue;
					}
					// Check whether the child object is a array
					if (selected.childVariables[0] == null)
					{
						continue;
					}
					Variable member = selected.childVariables[0];
					if (member.Type is CArray)
					{
						continue;
					}

					string arrayName = selected.ArrayInformation.arrayName;
					bool bContinue = false;
					if (string.IsNullOrEmpty(arrayName))
					{
						continue;
					}
					// Array names are unique among associations. A second node in the same drop
					// with an already-added array name is caught here as well, because each new
					// association is added to the list immediately.
					foreach (EnumAssociation o in project.EnumAssociatioans)
					{
						if (o.ArrayName == arrayName)
						{
							MessageBox.Show(string.Format("Array name \" {0} \" is already existed", arrayName), "Enum Association",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							bContinue = true;
							break;
						}
					}
					if (bContinue)
					{
						continue;
					}
					// The association starts with a null enum name, which the user fills in on the
					// grid. Applying is refused while any enum name is still empty.
					EnumAssociation enums = new EnumAssociation(arrayName, null);
					project.EnumAssociatioans.Add(enums);
					// The data source is rebound and refreshed after each addition, so the grid
					// shows rows added in this drop.
					this.enumGridControl.DataSource = project.EnumAssociatioans;
					this.enumGridControl.RefreshDataSource();
				}
				catch
				{
					return;
				}
			}
		}

		private void enumGridControl_Click(object sender, EventArgs e)
		{
			// Clicking the enum grid clears row selection in all seven other grid views; the enum
			// grid's own selection is kept.
			measurementsGridView.ClearSelection();
			characteristicsGridView.ClearSelection();
			axesGridView.ClearSelection();
			conversionMethodsGridView.ClearSelection();
			verbalConversionTablesGridView.ClearSelection();
			recordLayoutsGridView.ClearSelection();
			groupGridView.ClearSelection();
		}

		// The event of ok button
		private void okEnumButton_Click(object sender, EventArgs e)
		{
			bool bApply = false;
			// The handler is shared: only okEnumButton applies the associations, and any other
			// sender cancels them.
			if (sender == this.okEnumButton)
			{
				bApply = true;
			}

			// Without a map file there are no variables to alias, so the enum panel is hidden and
			// the user is told to load one.
			if (project.Symbols == null)
			{
				this.symbolSourcePanel.Text = null;
                this.symbolSourcePanel.Hint = null;
				this.symbolSourceTreeList.ClearNodes();
				this.enumAssociationPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
				MessageBox.Show("No map file,please load map file first", "Enum Association",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (bApply)
			{
				// Only applying needs every association to have an enum name. The first empty one
				// is reported by its array name and nothing is changed; cancelling skips this
				// check.
				foreach (EnumAssociation enums in project.EnumAssociatioans)
				{
					if (string.IsNullOrEmpty(enums.EnumName))
					{
						MessageBox.Show(string.Format("\"{0}\": Enum name can not be empty", enums.ArrayName), "Enum Association",
										MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
			}
			try
			{
				// The steps run in a fixed order. Variable states and dictionary key names are
				// reset first, then each module's array aliases are set or cleared, and only then
				// is the dictionary's state and address information rebuilt from the new names.
				this.InitializeAllVariableState();
				// Reset the list
				if (projectDictionary != null)
					projectDictionary.InitializeProjectDictionaryKeyName();
				foreach (Module o in project.Symbols.Values)
				{
					if (o.Variables.Count > 0)
					{
						this.SetAssociatedArrayAlias(o, bApply);
					}
				}

				List<Variable> conflictVars = new List<Variable>();
				// This runs only when the dictionary has associated MCD items. Variables reported
				// as conflicting are marked ALL_INCLUDED.
				if (projectDictionary != null && projectDictionary.McdAssociatedItems.Count > 0)
				{
					projectDictionary.InitializeProjectState(conflictVars);
					projectDictionary.UpdateAllA2lAddress();
					if (conflictVars.Count > 0)
					{
						SetVariablesState(conflictVars, VariableIncludedState.ALL_INCLUDED);
					}
				}
				this.measurementsGridControl.RefreshDataSource();
				this.characteristicsGridControl.RefreshDataSource();
				this.axesGridControl.RefreshDataSource();
				// The three item grids and the symbol tree are redrawn so the new alias names
				// appear.
				this.FilterTreeView();
			}
			catch
			{
				// Any failure shows a message matching the mode and returns before the success
				// message.
				if (bApply)
				{
					MessageBox.Show("Failed to apply the association", "Enum Association",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show("Failed to cancel the association", "Enum Association",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return;
			}

			if (bApply)
			{
				MessageBox.Show("Successfully applied the association ", "Enum Association",
				                MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("Successfully canceled the association ", "Enum Association",
				                MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void SetArrayVariablesAlias(Variable variable, bool bSet)
		{
			if (bSet)
			{
                string enumName;
				// Nothing changes for an array whose name has no association, or whose enum type
				// cannot be found.
				if (IsArrayNameAssociated(variable.ArrayInformation.arrayName,out enumName))
				{
                    Ieee695.Type type = project.GetEnumType(enumName);
					if (type == null)
					{
						return;
					}
					bool bFound = false;
					// Set the alias and name
					for (int i = 0; i < (type as Enumeration).Constants.Count; i++)
					{
						if ((type as Enumeration).Constants[i].Value == variable.ArrayInformation.index)
						{
							variable.AliasName = (type as Enumeration).Constants[i].Name;
							variable.ArrayInformation.associationInfo = enumName + "&" + variable.AliasName;
							bFound = true;
							break;
						}
					}
					if (!bFound)
					{
						// When no constant has the element's index, the element falls back to its
						// plain name with empty association info, the same state that clearing
						// produces.
						variable.AliasName = variable.Name;
						variable.ArrayInformation.associationInfo = "";
						return;
					}
				}
			}
			else
			{
				// Clearing always restores the plain name and empties the association info,
				// whether or not the array was associated.
				variable.AliasName = variable.Name;
				variable.ArrayInformation.associationInfo = "";
			}
		}

		private void enumAssociationPanel_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
		{
            // Closing only hides the panel, so its associations stay in project.EnumAssociatioans.
            this.enumAssociationPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
		}

        private void groupOKButton_Click(object sender, EventArgs e)
        {
            // The name is trimmed before all three checks. A failed check leaves the editor open
            // with its contents unchanged.
            string groupName = groupNameEdit.Text.Trim();
            if (string.IsNullOrEmpty(groupName))
            {
                MessageBox.Show("Group name can not be empty", "Error", MessageBoxButtons.OK);
                return;
            }
            Regex regex = new Regex(ProjectItemDictionary.sIdentifierRegex);
            if (!(regex.IsMatch(groupName)))
            {
                MessageBox.Show("Group name must be an identifier or identifier path separated by decimal points.", "Error", MessageBoxButtons.OK);
                return;
            }
            // An edited group passes this check only if its own name is absent from GroupNames.
            // The cancel and panel-close handlers put the old entry back when it is missing.
            if (ProjectDictionary.GroupNames.ContainsKey(groupName))
            {
                MessageBox.Show("Group name must be unique within the project.", "Error", MessageBoxButtons.OK);
                return;
            }
            currentGroup.Name = groupNameEdit.Text;
            currentGroup.Description = groupDescriptionMemo.Text;
            currentGroup.Root = groupRootCheck.Checked;

            // A new group is added to project.Groups only after UpdateMCDInGroupStates accepts it;
            // a false result leaves the editor open.
            if (bNewGroup)
            {
                if (!(this.UpdateMCDInGroupStates(null, currentGroup)))
                {
                    return;
                }
                project.Groups.Add(currentGroup);
                projectDictionary.UpdateGroupState(currentGroup);
            }
            else
            {
                if (!(UpdateMCDInGroupStates(editGroup, currentGroup)))
                {
                    return;
                }
                // Update the object and its icon
                UpdateGroupElement((int)GroupElementKind.Group, editGroup.Name, currentGroup.Name);
                editGroup.Name = currentGroup.Name;
                editGroup.Description = currentGroup.Description;
                editGroup.Root = currentGroup.Root;
                // Each reference list is cleared and refilled with new GroupElement objects
                // carrying the same names, so editGroup shares no element objects with
                // currentGroup.
                editGroup.RefCharacteristis.Clear();
                foreach (GroupElement elem in currentGroup.RefCharacteristis)
                {
                    editGroup.RefCharacteristis.Add(new GroupElement(elem.Name));
                }
                editGroup.RefMeasurements.Clear();
                foreach (GroupElement elem in currentGroup.RefMeasurements)
                {
                    editGroup.RefMeasurements.Add(new GroupElement(elem.Name));
                }
                editGroup.SubGroups.Clear();
                foreach (GroupElement elem in currentGroup.SubGroups)
                {
                    editGroup.SubGroups.Add(new GroupElement(elem.Name));
                }
                editGroup.RefFunctionLists.Clear();
                foreach (GroupElement elem in currentGroup.RefFunctionLists)
                {
                    editGroup.RefFunctionLists.Add(new GroupElement(elem.Name));
                }
                projectDictionary.UpdateGroupState(editGroup);
            }
            // The group grid is refreshed and the editor hidden only after a successful save.
            this.groupGridView.RefreshData();
            groupDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
        }

        private void groupCancelButton_Click(object sender, EventArgs e)
        {
            // Only a visible editor for an existing group needs restoring. If the edited entry is
            // missing from GroupNames it is put back under editGroup's name, and the working copy
            // is dropped. A new group's working copy is kept.
            if (!bNewGroup)
            {
                if (groupDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    if (!string.IsNullOrEmpty(currentGroup.Name) && !projectDictionary.GroupNames.ContainsKey(currentGroup.Name)
                        && editGroup != null)
                    {
                        projectDictionary.GroupNames.Add(editGroup.Name, editGroup);
                    }
                    currentGroup = null;
                }
            }
            groupDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
        }

        private void characteristicsGridControl_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = (sender as GridControl).MainView as GridView;
            GridHitInfo groupHitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            // A press on the column header panel starts no drag; Point.Empty means no drag is
            // pending.
            if (groupHitInfo.InColumnPanel == true)
            {
                groupMouseDownPoint = Point.Empty;
                return;
            }
            groupMouseDownPoint = new Point(e.X, e.Y);
        }

        private void characteristicsGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            Point mp = new Point(e.X, e.Y);
            // Any movement away from the press point starts one drag of the selected
            // characteristics as a Characteristic[]. The point is then cleared, so each press
            // starts at most one drag.
            if ((groupMouseDownPoint != Point.Empty) && (groupMouseDownPoint != mp))
            {
                Characteristic[] charcs = this.GetSelectedObjects<Characteristic>(this.characteristicsGridView);
                if (charcs != null && charcs.Length > 0)
                {
                    characteristicsGridControl.DoDragDrop(charcs, DragDropEffects.Copy);
                }
                groupMouseDownPoint = Point.Empty;
            }
        }

        private void characteristicsGridControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Releasing the button cancels a pending drag that never moved.
            groupMouseDownPoint = Point.Empty;
        }

        private void refCharacteristicsGridControl_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted as a copy; the drop handler takes only a Characteristic[] and
            // ignores anything else.
            e.Effect = DragDropEffects.Copy;
        }

        private void refCharacteristicsGridControl_DragDrop(object sender, DragEventArgs e)
        {
            Characteristic[] charcs = e.Data.GetData(typeof(Characteristic[])) as Characteristic[];
            if (charcs != null)
            {
                // Add the dropped characteristics to RefCharacteristics.
                for (int i = 0; i < charcs.Length; i++)
                {
                    // Nameless characteristics and names already in the group are skipped, so
                    // dropping the same rows twice adds them once.
                    if (!string.IsNullOrEmpty(charcs[i].Name) && !IsGroupElementExisted(currentGroup.RefCharacteristis, charcs[i].Name))
                    {
                        currentGroup.RefCharacteristis.Add(new GroupElement(charcs[i].Name));
                    }
                }
                this.groupRefCharacteristicGridView.RefreshData();
            }
        }

        private void groupGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Only these six unbound columns are filled, and only when values are read; written
            // values are ignored.
            if ((e.Column == refMeasurmentColumn) || (e.Column == refCharacteristicColumn) || (e.Column == subGroupColumn) ||
                (e.Column == refFunctionListColumn) || (e.Column == rootColumn) || (e.Column == groupInGroupGridColumn))
            {
                if (e.IsGetData)
                {
                    // The row is mapped through its data source index into project.Groups, so the
                    // grid's rows line up with that list.
                    Group item = project.Groups[groupGridView.GetDataSourceRowIndex(e.RowHandle)];
                    if (e.Column == refMeasurmentColumn)
                    {
                        e.Value = item.GetGroupElementAbstract(item.RefMeasurements);
                    }
                    else if (e.Column == refCharacteristicColumn)
                    {
                        e.Value = item.GetGroupElementAbstract(item.RefCharacteristis);
                    }
                    else if (e.Column == subGroupColumn)
                    {
                        e.Value = item.GetGroupElementAbstract(item.SubGroups);
                    }
                    else if (e.Column == refFunctionListColumn)
                    {
                        e.Value = item.GetGroupElementAbstract(item.RefFunctionLists);
                    }
                    else if (e.Column == rootColumn)
                    {
                        e.Value = (item.Root ? "Y" : "N");
                    }
                    else if (e.Column == groupInGroupGridColumn)
                    {
                        if (item.Root)
                        {
                            e.Value = "";
                        }
                        else
                        {
                            // Root groups show a blank here. Other groups show their InGroup
                            // count, for example InGroup 2 gives "Y(2)" and 0 gives "N".
                            e.Value = (item.InGroup > 0) ? string.Format("Y({0})", item.InGroup) : "N";
                        }
                    }
                }
            }
            return;
        }

        private void measurementsGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            Point mp = new Point(e.X, e.Y);
            // Uses the same shared press point as the other grids, and drags the selected
            // measurements as a Measurement[], the type the measurement drop handler reads.
            if ((groupMouseDownPoint != Point.Empty) && (groupMouseDownPoint != mp))
            {
                Measurement[] measurements = this.GetSelectedObjects<Measurement>(this.measurementsGridView);
                if (measurements != null && measurements.Length > 0)
                {
                    characteristicsGridControl.DoDragDrop(measurements, DragDropEffects.Copy);
                }
                groupMouseDownPoint = Point.Empty;
            }
        }

        private void refMeasurementGridControl_DragDrop(object sender, DragEventArgs e)
        {
            Measurement[] meas = e.Data.GetData(typeof(Measurement[])) as Measurement[];
            if (meas != null)
            {
                // Add the dropped measurements to RefMeasurements.
                for (int i = 0; i < meas.Length; i++)
                {
                    // Nameless measurements and names already listed are skipped.
                    if (!string.IsNullOrEmpty(meas[i].Name) && !IsGroupElementExisted(currentGroup.RefMeasurements, meas[i].Name))
                    {
                        currentGroup.RefMeasurements.Add(new GroupElement(meas[i].Name));
                    }
                }
                this.groupRefMeasurementGridView.RefreshData();
            }

        }

        private void subGroupGridControl_DragDrop(object sender, DragEventArgs e)
        {
            Group[] groups = e.Data.GetData(typeof(Group[])) as Group[];
            if (groups != null)
            {
                // Add the dropped groups to SubGroups.
                for (int i = 0; i < groups.Length; i++)
                {
                    // When an existing group is edited, it cannot be added as its own subgroup.
                    // Root groups and names already listed are never added.
                    if (bNewGroup || !currentGroup.Name.Equals(groups[i].Name))
                    {
                        if (!string.IsNullOrEmpty(groups[i].Name) && !groups[i].Root && !IsGroupElementExisted(currentGroup.SubGroups, groups[i].Name))
                        {
                            currentGroup.SubGroups.Add(new GroupElement(groups[i].Name));
                        }
                    }
                }
                this.groupSubgroupView.RefreshData();
            }
        }

        private void groupGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            Point mp = new Point(e.X, e.Y);
            if ((groupMouseDownPoint != Point.Empty) && (groupMouseDownPoint != mp))
            {
                // Groups are dragged as a Group[], the type the subgroup drop handler reads.
                Group[] groups = this.GetSelectedObjects<Group>(this.groupGridView);
                if (groups != null && groups.Length > 0)
                {
                    groupGridControl.DoDragDrop(groups, DragDropEffects.Copy);
                }
                groupMouseDownPoint = Point.Empty;
            }
        }

        /// <summary>
        /// A linear scan with case-sensitive, ordinal name comparison; an empty list gives false.
        /// </summary>
        private bool IsGroupElementExisted(List<GroupElement> list, string name)
        {
            bool bResult = false;
            foreach (GroupElement item in list)
            {
                if (item.Name == name)
                {
                    bResult = true;
                    break;
                }
            }
            return bResult;
        }

        private void measurementsGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            // The handler is shared by several views, which are told apart by name. Convert turns
            // a missing cell value into 0 for the state and false for the manual flag.
            int state = Convert.ToInt32(view.GetRowCellValue(e.RowHandle, "State"));
            bool bManFlag = Convert.ToBoolean(view.GetRowCellValue(e.RowHandle, "ManualFlag"));
            // Rows not in ITEM_OK state are drawn dark orange. Rows in that state keep the default
            // colour in the record layout, conversion method and group views.
            if (state == ProjectItemState.ITEM_OK)
            {
                if ((view.Name == "recordLayoutsGridView") || (view.Name == "conversionMethodsGridView") || (view.Name == "groupGridView"))
                {
                    return;
                }
                
                string keyname = Convert.ToString(view.GetRowCellValue(e.RowHandle, "KeyName"));
                // Other OK rows are greyed when they have no key name and no manual flag, but only
                // while a symbol file is loaded.
                if (string.IsNullOrEmpty(keyname) && (!bManFlag) && (project.Symbols != null))
                {
                    e.Appearance.ForeColor = Color.DarkGray;                   
                }
            }
            else
            {
                e.Appearance.ForeColor = Color.DarkOrange;
            }
            return;
        }

        private void SelectProjectMcdItemByKeyName(string keyName)
        {
            // First search measurements
            string iteemKeyName = null;
            object rowCellValue = null;
            if (string.IsNullOrEmpty(keyName))
            {
                return;
            }
            // The search covers measurements, then characteristics, then axes. The first exact,
            // case-sensitive key name match switches to its tab, focuses the grid and selects and
            // focuses that row. With no match nothing changes.
            for (int i = 0; i < measurementsGridView.RowCount; i++)
            {
                rowCellValue = measurementsGridView.GetRowCellValue(i, "KeyName");
                if (rowCellValue != null)
                {
                    iteemKeyName = rowCellValue.ToString();
                    if (!string.IsNullOrEmpty(iteemKeyName) && iteemKeyName.Equals(keyName))
                    {
                        tabControl.SelectedTabPage = measurementsTabPage;
                        measurementsGridControl.Focus();
                        measurementsGridView.SelectRow(i);
                        measurementsGridView.FocusedRowHandle = i;
                        return;
                    }
                }
            }
            for (int i = 0; i < characteristicsGridView.RowCount; i++)
            {
                rowCellValue = characteristicsGridView.GetRowCellValue(i, "KeyName");
                if (rowCellValue != null)
                {
                    iteemKeyName = rowCellValue.ToString();
                    if (!string.IsNullOrEmpty(iteemKeyName) && iteemKeyName.Equals(keyName))
                    {
                        tabControl.SelectedTabPage = characteristicsTabPage;
                        characteristicsGridControl.Focus();
                        characteristicsGridView.SelectRow(i);
                        characteristicsGridView.FocusedRowHandle = i;
                        return;
                    }
                }
            }
            for (int i = 0; i < axesGridView.RowCount; i++)
            {
                rowCellValue = axesGridView.GetRowCellValue(i, "KeyName");
                if (rowCellValue != null)
                {
                    iteemKeyName = rowCellValue.ToString();
                    if (!string.IsNullOrEmpty(iteemKeyName) && iteemKeyName.Equals(keyName))
                    {
                        this.tabControl.SelectedTabPage = axisptsTabPage;
                        this.axesGridControl.Focus();
                        axesGridView.SelectRow(i);
                        axesGridView.FocusedRowHandle = i;
                        return;
                    }
                }
            }
            return;
        }

        private void symbolSourceTreeList_DoubleClick(object sender, EventArgs e)
        {
            // Only a single selected node is looked up. The three item grids lose their selection
            // even when no row ends up matching.
            if (symbolSourceTreeList.Selection.Count == 1)
            {
                Variable variable;
                string selectedKeyName;

                TreeListNode selectedNode = symbolSourceTreeList.Selection[0];
                variable = selectedNode.Tag as Variable;
                this.measurementsGridView.ClearSelection();
                this.characteristicsGridView.ClearSelection();
                this.axesGridView.ClearSelection();
                if (variable != null)
                {
                    // Only included variables are looked up. A non-array variable must be
                    // ALL_INCLUDED, and an array counts by its array information's included flag.
                    if ((!(variable.Type is CArray) &&
                        (variable.Included == VariableIncludedState.ALL_INCLUDED)) ||
                        ((variable.Type is CArray) && variable.ArrayInformation.included))
                    {
                        selectedKeyName = this.GetSelectedVariableKeyName(variable);
                        SelectProjectMcdItemByKeyName(selectedKeyName);
                    }
                }
            }
        }

        /// <summary>
        /// Handle the double click on grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupGridView_DoubleClick(object sender, EventArgs e)
        {
            EditProperties(this.GetSelectedObjects<Group>(this.groupGridView));
        }

        private void groupDockPanel_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            // For an existing group, the entry missing from GroupNames is restored under the
            // working copy's name, pointing at editGroup. The working copy is then dropped.
            if (!bNewGroup)
            {
                if (!string.IsNullOrEmpty(currentGroup.Name) && !projectDictionary.GroupNames.ContainsKey(currentGroup.Name))
                {
                    projectDictionary.GroupNames.Add(currentGroup.Name, editGroup);
                }
                currentGroup = null;
            }
        }
        private void ShowErrors(List<string> errors)
        {
            // Show the errors as messages
            List<UserMessage> msgList = new List<UserMessage>();
            // Each string becomes an Error category message, in the same order.
            foreach (string msg in errors)
            {
                msgList.Add(new UserMessage(UserMessageCategory.Error, msg));
            }

            // Set the messages on the MainForm
            MainForm mf = (MainForm)this.MdiParent;
            // The list replaces MainForm's messages. The cast throws if the form's MDI parent is
            // not a MainForm.
            mf.Messages = msgList;
        }

        private void symbolSourcePanel_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            // Release its resource first.
            MainForm mForm = this.MdiParent as MainForm;
            // The panel is already closed here, so the loaded symbol file is released through
            // MainForm.
            mForm.UnLoadAbsFile();
        }

        private void symbolSourcePanel_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            MainForm mForm = this.MdiParent as MainForm;
            // A confirmation is asked only when symbols are loaded; without them the panel closes
            // at once. Answering No cancels the close.
            if (mForm.SymbolsLoaded)
            {
                if (MessageBox.Show("Are you sure to close the current map file", "Close map file",
                  MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void measurementCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool bShowCustomizationForm = this.measurementCheckEdit.Checked;
            // Ticking the box opens the hidden-columns window and unticking destroys it.
            if (bShowCustomizationForm)
            {
              this.measurementsGridView.ColumnsCustomization();
            }
            else
            {
                this.measurementsGridView.DestroyCustomization();
            }

        }

        private void measurementsGridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            // The window gets a title, and the box is ticked if the window was opened without it,
            // keeping box and window in step.
            this.measurementsGridView.CustomizationForm.Text = "Hidden Measurement Columns";
            if (!this.measurementCheckEdit.Checked)
                this.measurementCheckEdit.Checked = true;
        }

        private void measurementsGridView_HideCustomizationForm(object sender, EventArgs e)
        {
            // Closing the window unticks the box. The guard writes Checked only when it actually
            // changes.
            if (this.measurementCheckEdit.Checked)
                this.measurementCheckEdit.Checked = false;
        }

        private void characteristicCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking opens the characteristics hidden-columns window and unticking destroys it,
            // in the same way as for measurements.
            bool bShowCustomizationForm = this.characteristicCheckEdit.Checked;
            if (bShowCustomizationForm)
            {
              this.characteristicsGridView.ColumnsCustomization();
            }
            else
            {
                this.characteristicsGridView.DestroyCustomization();
            }
        }

        private void characteristicsGridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            // The title is set and the box ticked if the window was opened without it.
            this.characteristicsGridView.CustomizationForm.Text = "Hidden Characteristic Columns";
            if (!this.characteristicCheckEdit.Checked)
                this.characteristicCheckEdit.Checked = true;
        }

        private void characteristicsGridView_HideCustomizationForm(object sender, EventArgs e)
        {
            // Closing the window unticks the box, but only when it is still ticked.
            if (this.characteristicCheckEdit.Checked)
                this.characteristicCheckEdit.Checked = false;
        }
	}
}
