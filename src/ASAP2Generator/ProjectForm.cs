/*
 * Shows one ASAP2 project in a document window. Seven grids are bound to the project's lists:
 * measurements, characteristics, axis points, conversion methods, verbal conversion tables, record
 * layouts and groups. Beside them are a filterable symbol tree and two dock panels, one for enum
 * associations and one for editing a single group. The Document setter must run first: it stores
 * the project, builds a ProjectItemDictionary over it and binds every grid, and the ImportA2l,
 * Symbols and Enum* setters all write into that project. The selection and paste flags depend on
 * which grid holds keyboard focus, and PopuMenuState turns them into the enabled state of the grid
 * context menu items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using GarraLix.Documents;


using System.Reflection;

using DevExpress.XtraGrid.Views.Grid;

using ASAP2Generator.Ieee695;

namespace ASAP2Generator
{
    public partial class ProjectForm : XtraForm, IDocumentForm
    {
        /// <summary>
        /// Item kinds are single-bit flags, so several can be OR-ed into one byte; MCDITEMS is 7 =
        /// 1 | 2 | 4, which is the measurement, characteristic and axis-point bits together.
        /// </summary>
        private const byte MEASUREMENTITEM = 1;
        private const byte CHARACTERISTCITEM = 2;
        private const byte AXISPOINTITEM = 4;
        private const byte MCDITEMS = 7;
        private const byte METHODITEM = 8;
        private const byte VERBALTABLEITEM = 16;
        private const byte LAYOUTRECORDITEM = 32;
        private const byte GROUPITEM = 64;

        /// <summary>
        /// The project being edited, which stays null until the Document setter runs; every setter
        /// below except SymbolFileName dereferences it, as do ShowEnumAssociationPanel and the
        /// ImportA2l setter.
        /// </summary>
        private Project project;
        /// <summary>
        /// Rebuilt from the project on each Document assignment; the Symbols setter runs its
        /// key-name, conversion-table, project-state, address and key-name-check passes through it.
        /// </summary>
        private ProjectItemDictionary projectDictionary;
        /// <summary>
        /// Assigned through ImportA2l, whose setter also marks the project changed and refreshes
        /// the seven item grids.
        /// </summary>
        private ImportA2L importA2L;
        private System.Drawing.Point mouseDownPoint;
        private System.Drawing.Point groupMouseDownPoint;
        /// <summary>
        /// The group that ShowGroupPanel loads into the group dock panel; it must be non-null
        /// before that call, because its Name and Description are read directly.
        /// </summary>
        private Group currentGroup;
        private Group editGroup;
        private bool bNewGroup;
        private int filterTreeLayer;
        /// <summary>
        /// Stored and returned by SortType and ShowMode; setting either one here does not re-sort
        /// or redraw anything.
        /// </summary>
        private SortTypeEnum sortType;
        private ShowModeEnum showMode;
        /// <summary>
        /// ASAP2 keywords and enumeration values, which the property dialogs refuse as names.
        /// </summary>
        private static List<string> asap2ReservedWords = new List<string> {
            "A2ML", "ASAP2_VERSION", "AXIS_DESCR", "AXIS_PTS", "AXIS_PTS_REF", "AXIS_PTS_X", "BIT_MASK",
            "BYTE_ORDER", "CALIBRATION_ACCESS", "CHARACTERISTIC", "COEFFS", "COMPU_METHOD", "COMPU_TAB",
            "COMPU_TAB_REF", "COMPU_VTAB", "COMPU_VTAB_RANGE", "CURVE", "DEFAULT_VALUE", "DEPOSIT",
            "DISPLAY_IDENTIFIER", "ECU_ADDRESS", "EXTENDED_LIMITS", "FLOAT32_IEEE", "FLOAT64_IEEE",
            "FNC_VALUES", "FORM", "FORMAT", "FORMULA", "FORMULA_INV", "FUNCTION_LIST", "GROUP", "IF_DATA",
            "MAP", "MEASUREMENT", "MODULE", "MOD_COMMON", "NO_INPUT_QUANTITY", "PROJECT", "RAT_FUNC",
            "READ_ONLY", "RECORD_LAYOUT", "REF_CHARACTERISTIC", "REF_MEASUREMENT", "ROOT", "SBYTE", "SLONG",
            "SUB_GROUP", "SWORD", "TAB_INTP", "TAB_NOINTP", "TAB_VERB", "UBYTE", "ULONG", "UWORD", "VALUE" };
        private string symbolFileName;
        /// <summary>
        /// The constructor fills this with the seven item grid views in the same order as the flag
        /// bits above: index 0 is measurements (1), index 3 is conversion methods (8) and index 6
        /// is groups (64), so index i lines up with flag 1 &lt;&lt; i.
        /// </summary>
        private GridView[] gridViewAry;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel symbolSourcePanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraEditors.PanelControl filterPanel;
        private DevExpress.XtraBars.Docking.DockPanel enumAssociationPanel;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private System.Windows.Forms.Panel enumBottomPanel;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraTreeList.TreeList symbolSourceTreeList;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl filterEditPanel;
        private DevExpress.XtraEditors.TextEdit filterEditBox;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.CheckEdit nocaseCheckEdit;
        private DevExpress.XtraEditors.PanelControl filterLabelPanel;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SimpleButton sortButton;
        private DevExpress.XtraEditors.SimpleButton modeButton;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraGrid.GridControl enumGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView enumView;
        private DevExpress.XtraGrid.Columns.GridColumn arrayName;
        private DevExpress.XtraGrid.Columns.GridColumn enumName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.SimpleButton okEnumButton;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage measurementsTabPage;
        private DevExpress.XtraTab.XtraTabPage characteristicsTabPage;
        private DevExpress.XtraTab.XtraTabPage axisptsTabPage;
        private DevExpress.XtraTab.XtraTabPage conversionMethodsTabPage;
        private DevExpress.XtraTab.XtraTabPage verbalConversionTablesTabPage;
        private DevExpress.XtraTab.XtraTabPage recordLayoutsTabPage;
        private DevExpress.XtraEditors.SimpleButton enumCancelButton;
        private DevExpress.XtraTab.XtraTabPage groupTabPage;
        private DevExpress.XtraBars.Docking.DockPanel groupDockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit groupNameEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.MemoEdit groupDescriptionMemo;
        private DevExpress.XtraEditors.CheckEdit groupRootCheck;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraTab.XtraTabControl subgroupTabControl;
        private DevExpress.XtraTab.XtraTabPage refMeasurementTabPage;
        private DevExpress.XtraTab.XtraTabPage refCharacteristicTabPage;
        private DevExpress.XtraTab.XtraTabPage subGroupTabPage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.GridControl refMeasurementGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView groupRefMeasurementGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.GridControl refCharacteristicsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView groupRefCharacteristicGridView;
        private DevExpress.XtraGrid.GridControl subGroupGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView groupSubgroupView;
        private DevExpress.XtraEditors.SimpleButton groupCancelButton;
        private DevExpress.XtraEditors.SimpleButton groupOKButton;
        private DevExpress.XtraGrid.Columns.GridColumn groupRefMeasurementColumn;
        private DevExpress.XtraGrid.Columns.GridColumn groupRefCharacteristicColumn;
        private DevExpress.XtraGrid.Columns.GridColumn groupSubgroupColumn;
        private DevExpress.Utils.ImageCollection imaginNodeCheck;
        private DevExpress.XtraEditors.PanelControl panelMeasurement;
        private DevExpress.XtraEditors.PanelControl panelMeasurementGrid;
        private DevExpress.XtraGrid.GridControl measurementsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView measurementsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn measurementsNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn measurementsSymbolGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn measurementsSymbolAddress;
        private DevExpress.XtraGrid.Columns.GridColumn measurementsDataTypeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn measurementsConversionGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn measurementsLowerLimitGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn measurementsUpperLimitGridColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn longIdentifierGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn resolutionGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn accuracyGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn bitmaskGridColumn;
        private DevExpress.XtraEditors.PanelControl panelAxis;
        private DevExpress.XtraEditors.CheckEdit axisCheckEdit;
        private DevExpress.XtraEditors.CheckEdit measurementCheckEdit;
        private DevExpress.XtraEditors.PanelControl panelCharacteristic;
        private DevExpress.XtraEditors.PanelControl panelCharacteristicGrid;
        private DevExpress.XtraGrid.GridControl characteristicsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView characteristicsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicLongIdentifierGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsTypeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsAddresstGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsRecordLayoutGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsMaxDiffGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsConversionGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsLowerLimitGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsUpperLimitGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicFormatGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicBitmaskGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicsKeyNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicExtendedLowerLimitGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicExtendedUpperLimitGridColumn;
        private DevExpress.XtraEditors.CheckEdit characteristicCheckEdit;
        private DevExpress.XtraEditors.PanelControl panelAxisGrid;
        private DevExpress.XtraGrid.GridControl axesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView axesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsKeyNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsInputQuantityGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsRecordLayoutGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsAddressGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsConversionGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsMaxAxisPointsGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsLowerLimitGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsUpperLimitGridColumn;
        private DevExpress.XtraEditors.PanelControl panelMethod;
        private DevExpress.XtraEditors.PanelControl panelMethodGrid;
        private DevExpress.XtraGrid.GridControl conversionMethodsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView conversionMethodsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodsNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodsTypeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodsFormatGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodsUnitGridControl;
        private DevExpress.XtraEditors.PanelControl panelConversionGrid;
        private DevExpress.XtraGrid.GridControl verbalConversionTablesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView verbalConversionTablesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn verbalConversionTableNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn verbalConversionTableValuesColumn;
        private DevExpress.XtraGrid.Columns.GridColumn verbalConversionTableKeyNameColumn;
        private DevExpress.XtraEditors.PanelControl panelConversionTable;
        private DevExpress.XtraEditors.CheckEdit conversionTableCheckEdit;
        private DevExpress.XtraEditors.PanelControl panelRecordLayoutGrid;
        private DevExpress.XtraGrid.GridControl recordLayoutsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView recordLayoutsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn recordLayoutsNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn recordLayoutsSummaryGridColumn;
        private DevExpress.XtraEditors.PanelControl panelRecordLayout;
        private DevExpress.XtraEditors.CheckEdit recordLayoutCheckEdit;
        private DevExpress.XtraEditors.PanelControl panelGroupGrid;
        private DevExpress.XtraGrid.GridControl groupGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView groupGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn rootColumn;
        private DevExpress.XtraGrid.Columns.GridColumn refMeasurmentColumn;
        private DevExpress.XtraGrid.Columns.GridColumn refCharacteristicColumn;
        private DevExpress.XtraGrid.Columns.GridColumn subGroupColumn;
        private DevExpress.XtraEditors.PanelControl panelGroup;
        private DevExpress.XtraEditors.CheckEdit groupCheckEdit;
        private DevExpress.XtraEditors.CheckEdit MethodCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn refFunctionListColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPoitsLongIdentifierGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsMaxdiffGgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointFormatGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsExtendedLowerLimitColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointExtendedUpperGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodLongIdentifierColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodFormulagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodCoeffsgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodRefTabColumn;
        private DevExpress.XtraGrid.Columns.GridColumn groupLongIdentifierColumn;
        private DevExpress.XtraGrid.Columns.GridColumn measurementFormatGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn measurementDisplayIdentifierGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicCalibrationAccessColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicDisplyIdentifierGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsDataTypeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsDisplayIdentifierColumn;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointCalibrationAccessGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn verbalTableLongIdentifiergridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn verbalTableNumberValuePairsgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn verbalTableDefaultValuegridColumn;
        private System.Windows.Forms.ContextMenuStrip projectGridPopupmenu;
        private System.Windows.Forms.ToolStripMenuItem CreateNewItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteItem;
        private System.Windows.Forms.ToolStripMenuItem CopyItem;
        private System.Windows.Forms.ToolStripMenuItem PasteItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem EditItem;
        private System.Windows.Forms.ToolStripMenuItem SelectAllItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem GoToGroupItem;
        private DevExpress.XtraGrid.Columns.GridColumn measurementInGroupGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicInGroupGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn groupInGroupGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn measurementManualFlag;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicManulFlag;
        private DevExpress.XtraGrid.Columns.GridColumn axisPointsManulFlag;
        private DevExpress.XtraGrid.Columns.GridColumn verbalConversionTableManulFlag;
        private System.Windows.Forms.ToolStripMenuItem moveToCharacteristicItem;
        private System.Windows.Forms.ToolStripMenuItem moveToMeasurementItem;
        private DevExpress.XtraGrid.Columns.GridColumn characteristicDataType;
        private DevExpress.XtraGrid.Columns.GridColumn conversionMethodInverseFormulargridColumn;

        /// <summary>
        /// A fixed array of 1024 slots that is allocated once with the form and never resized.
        /// </summary>
        private filterNode[] filterNodeList = new filterNode[1024];
        /// <summary>
        /// Private clipboard format names, one per item grid; EditPasteEnabled checks only the
        /// focused grid's own format, so data copied from the measurements grid does not enable
        /// paste in the characteristics grid.
        /// </summary>
        private string measurementsClipboardFormat = "ASAP2Generator.Measurements";
        private string characteristicsClipboardFormat = "ASAP2Generator.Characteristics";
        private string axesClipboardFormat = "ASAP2Generator.Axes";
        private string conversionMethodsClipboardFormat = "ASAP2Generator.ConversionMethods";
        private string verbalConversionTablesClipboardFormat = "ASAP2Generator.VerbalConversionTablesFormat";
        private string recordLayoutsClipboardFormat = "ASAP2Generator.RecordLayouts";
        private string groupsClipboardFormat = "ASAP2Generator.Groups";

        public ProjectForm()
        {
            // InitializeComponent creates the grid views, so the array below has to be built after
            // it; if it were built before, it would hold seven null references.
            InitializeComponent();
            this.gridViewAry = new GridView[]{measurementsGridView, characteristicsGridView, axesGridView, conversionMethodsGridView, verbalConversionTablesGridView,
                recordLayoutsGridView, groupGridView};
        }

        public SortTypeEnum SortType 
        { 
            get{ return sortType;}
            set{sortType = value;}
        }
        public ShowModeEnum ShowMode
        {
            get { return showMode; }
            set { showMode = value; }
        }
        /// <summary>
        /// True only while the enum grid control itself holds focus; DockItemsSelected and
        /// PopuMenuState both depend on this value.
        /// </summary>
        public bool EnumAssociationFocused
        {
            get { return enumGridControl.Focused; }
        }

        /// <summary>
        /// Checks the group panel's three sub-grids in a fixed order and reports the first one that
        /// holds keyboard focus; it returns NONE when focus is anywhere else, including the group
        /// name and description fields.
        /// </summary>
        public grouppanelselected GroupPanelFocused
        {
            get
            {
                if (this.refMeasurementGridControl.Focused)
                    return grouppanelselected.MEASUREMNT;
                else if (this.refCharacteristicsGridControl.Focused)
                    return grouppanelselected.CHARACTERISTIC;
                else if (this.subGroupGridControl.Focused)
                    return grouppanelselected.SUBGROUP;
                else
                    return grouppanelselected.NONE;
            }
        }

        /// <summary>
        /// Only the Visible state counts here, so a panel that is hidden or in auto-hide reads as
        /// false.
        /// </summary>
        public bool EnumAssociationPanelVisible
        {
            get { return enumAssociationPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible; }
        }

        public Project ProjectInfo
        {
            get { return project; }
        }

        /// <summary>
        /// Storing an import marks the project changed and refreshes all seven item views but not
        /// the enum grid; the project must already be set through Document, because project.Changed
        /// is dereferenced immediately.
        /// </summary>
        public ImportA2L ImportA2l
        {
            set
            {
                importA2L = value;
                project.Changed = true;
                measurementsGridView.RefreshData();
                characteristicsGridView.RefreshData();
                axesGridView.RefreshData();
                recordLayoutsGridView.RefreshData();
                conversionMethodsGridView.RefreshData();
                verbalConversionTablesGridView.RefreshData();
                groupGridView.RefreshData();
            }
            get { return importA2L; }
        }

        public ProjectItemDictionary ProjectDictionary
        {
            get { return projectDictionary; }
        }

        public Document Document
        {
            set
            {
                // Expects a Project; for any other document the as-cast yields null, and the
                // DataSource assignments below would then dereference null.
                this.project = value as Project;
                // A new dictionary is built on every assignment, so it never indexes items from a
                // previously loaded project.
                this.projectDictionary = new ProjectItemDictionary(project);

                // The filter text is cleared and the tree refiltered before the grids are rebound,
                // so the filter text from the previous project is not carried over.
                this.filterEditBox.Text = "";
                FilterTreeView();

                // Each grid is bound directly to the list object the project holds; if the project
                // is later given a different list, the grid needs a fresh DataSource assignment,
                // as the Symbols and EnumAssociations setters do for the enum grid.
                this.measurementsGridControl.DataSource = this.project.Measurements;
                this.characteristicsGridControl.DataSource = this.project.Characteristics;
                this.axesGridControl.DataSource = this.project.AxisPoints;
                this.conversionMethodsGridControl.DataSource = this.project.ConversionMethods;
                this.verbalConversionTablesGridControl.DataSource = this.project.VerbalConversionTables;
                this.recordLayoutsGridControl.DataSource = this.project.RecordLayouts;
                this.enumGridControl.DataSource = this.project.EnumAssociatioans;
                this.groupGridControl.DataSource = this.project.Groups;
            }
            get { return project; }
        }

        public Dictionary<string, ASAP2Generator.Ieee695.Module> Symbols
        {
            set
            {
                // The dictionary is stored even when it is null; the null check that follows then
                // skips the whole rebuild, and only the three grid refreshes at the end still run.
                project.Symbols =  value;
                if(project.Symbols != null)
                {
                    // The rebuild runs in this sequence: variable and tree-node state first, then
                    // the dictionary's key names and conversion table, then the enum association
                    // cleanup and aliasing, then the project state sync, addresses and key-name
                    // checks, with the tree filter last.
                    InitializeAllVariableState();
                    UpdateTreeNodeState();
                    projectDictionary.InitializeProjectDictionaryKeyName();
                    projectDictionary.InitializeUpdateConversionTable();

                    // Associations missing either the array name or the enum name are dropped. The
                    // project gets a new filtered list, and the enum grid is rebound to it.
                    List<EnumAssociation> tempEnumAssociation = new List<EnumAssociation>();

                    foreach (EnumAssociation eass in project.EnumAssociatioans)
                    {
                        // Both names must be non-empty for an entry to be kept; for example, of
                        // the entries (A, E1), (B, "") and ("", E2), only (A, E1) survives.
                        if (!string.IsNullOrEmpty(eass.ArrayName) && !string.IsNullOrEmpty(eass.EnumName))
                            tempEnumAssociation.Add(eass);
                    }

                    project.EnumAssociatioans = tempEnumAssociation;
                    // The grid is rebound because the project now holds a different list object
                    // from the one the grid was bound to.
                    enumGridControl.DataSource = project.EnumAssociatioans;
                    enumView.RefreshData();

                    // Aliasing runs only after the cleanup above, so SetAssociatedArrayAlias sees
                    // only complete pairs; modules with no variables are skipped, and the whole
                    // loop is skipped when no associations remain.
                    if (project.Symbols != null && project.EnumAssociatioans.Count > 0)
                    {
                        foreach (var item in project.Symbols.Values)
                        {
                            if (item.Variables.Count > 0)
                            {
                                SetAssociatedArrayAlias(item, true);
                            }
                        }
                    }

                    // vars starts empty and InitializeProjectState fills it; only the variables it
                    // adds are marked ALL_INCLUDED, and an empty result skips SetVariablesState
                    // entirely.
                    List<Variable> vars = new List<Variable>();
                    projectDictionary.InitializeProjectState(vars);
                    if (vars.Count > 0)
                        SetVariablesState(vars, VariableIncludedState.ALL_INCLUDED);
                    // Addresses are updated and key names checked only after the variable states
                    // above have been set.
                    projectDictionary.UpdateAllA2lAddress();
                    projectDictionary.CheckAllKeyName();

                    // The tree is refiltered after every state change above, so the filtered view
                    // reflects the updated variable states.
                    FilterTreeView();
                }
                // These three refreshes run even when Symbols is null; the conversion method,
                // verbal table, record layout and group grids are not refreshed here.
                measurementsGridControl.RefreshDataSource();
                characteristicsGridControl.RefreshDataSource();
                axesGridControl.RefreshDataSource();
            }
        }

        public Dictionary<string, ASAP2Generator.Ieee695.Type> EnumTypes
        {
            set
            {
                // Only stores the types on the project; no grid or combo is refreshed.
                project.EnumTypes = value;
            }
        }

        public List<string> EnumNames
        {
            set
            {
                project.EnumNames = value;
                // The items are cleared before the null check, so assigning null empties the combo
                // instead of leaving the previous names in it.
                this.repositoryItemComboBox1.Items.Clear();
                if (project.EnumNames != null)
                    this.repositoryItemComboBox1.Items.AddRange(project.EnumNames);

                repositoryItemComboBox1.TextEditStyle = TextEditStyles.DisableTextEditor; //不能录入，只能选择。
            }
        }

        public List<EnumAssociation> EnumAssociations
        {
            set
            {
                 // Replaces the project's list and rebinds the enum grid to it, because the grid
                 // would otherwise keep showing the old list object.
                 project.EnumAssociatioans = value;
                 enumGridControl.DataSource = project.EnumAssociatioans;
                 enumView.RefreshData();
            }
        }

        public string SymbolFileName
        {
            set { symbolFileName = value; }
            get { return symbolFileName; }
        }

        public bool EnumSelected //Enum 关联欢迎选中的情况。
        {
            get
            {
                // Both conditions must hold, so rows left selected in the enum grid while its
                // panel is hidden do not count.
                return enumAssociationPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible && enumView.SelectedRowsCount > 0;
            }
        }

        public bool ProjectItemsSelected
        {
            // Checks which item grid holds keyboard focus, from measurements through groups, and
            // reports whether that grid has any selected row; returns false when none of the seven
            // has focus, for example when focus is in the tree or a dock panel.
            get
            {
                if(measurementsGridControl.Focused)
                {
                    return measurementsGridView.SelectedRowsCount > 0;
                }
                else if (characteristicsGridControl.Focused)
                {
                    return characteristicsGridView.SelectedRowsCount > 0;
                }
                else if (axesGridControl.Focused)
                {
                    return axesGridView.SelectedRowsCount > 0;
                }
                else if (conversionMethodsGridControl.Focused)
                {
                    return conversionMethodsGridView.SelectedRowsCount > 0;
                }
                else if (verbalConversionTablesGridControl.Focused)
                {
                    return verbalConversionTablesGridView.SelectedRowsCount > 0;
                }
                else if (recordLayoutsGridControl.Focused)
                {
                    return recordLayoutsGridView.SelectedRowsCount > 0;
                }
                else if (groupGridControl.Focused)
                {
                    return groupGridView.SelectedRowsCount > 0;
                }
                else
                    return false;
            }
        }

        public bool DockItemsSelected
        {
            // The enum panel is used only when it is both visible and focused; otherwise a visible
            // group panel is asked, and the result depends on which of its three sub-grids has
            // focus. A visible enum panel without focus falls through to the group panel check,
            // and the result is false when neither panel qualifies.
            get
            {
                if ((enumAssociationPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible) && (EnumAssociationFocused))
                {
                    return enumView.SelectedRowsCount > 0;
                }
                else if (groupDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    // GroupPanelFocused inspects focus anew on each read; when it returns NONE,
                    // for example with focus in the group name box, the result is false.
                    if (GroupPanelFocused == grouppanelselected.MEASUREMNT)
                    {
                        return groupRefMeasurementGridView.SelectedRowsCount > 0;
                    }
                    else if (GroupPanelFocused == grouppanelselected.CHARACTERISTIC)
                    {
                        return groupRefCharacteristicGridView.SelectedRowsCount > 0;
                    }
                    else if (GroupPanelFocused == grouppanelselected.SUBGROUP)
                    {
                        return groupSubgroupView.SelectedRowsCount > 0;
                    }
                    else
                        return false;  
                }
                else
                {
                    return false;
                }                
            }
        }

        public bool EditPasteEnabled
        {
            // Reading this property has a side effect: whenever an item grid has focus, it clears
            // the enum grid's selection, so calling it from PopuMenuState also deselects enum
            // rows. With no item grid focused, it returns false and leaves the enum selection
            // alone.
            get
            {
                if(measurementsGridControl.Focused)
                {
                    enumView.ClearSelection();
                    return Clipboard.ContainsData(measurementsClipboardFormat);
                }
                else if (characteristicsGridControl.Focused)
                {
                    enumView.ClearSelection();
                    return Clipboard.ContainsData(characteristicsClipboardFormat);
                }
                else if (axesGridControl.Focused)
                {
                    enumView.ClearSelection();
                    return Clipboard.ContainsData(axesClipboardFormat);
                }
                else if (conversionMethodsGridControl.Focused)
                {
                    enumView.ClearSelection();
                    return Clipboard.ContainsData(conversionMethodsClipboardFormat);
                }
                else if (verbalConversionTablesGridControl.Focused)
                {
                    enumView.ClearSelection();
                    return Clipboard.ContainsData(verbalConversionTablesClipboardFormat);
                }
                else if (recordLayoutsGridControl.Focused)
                {
                    enumView.ClearSelection();
                    return Clipboard.ContainsData(recordLayoutsClipboardFormat);
                }               
                else if (groupGridControl.Focused)
                {
                    enumView.ClearSelection();
                    return Clipboard.ContainsData(groupsClipboardFormat);
                }
                else
                   return false;
            }
        }

        /// <summary>
        /// Acts only when the panel is Hidden; a panel that is already visible or in auto-hide is
        /// left as it is and is not rebound. When the panel is shown, the grid is rebound to the
        /// project's current list, which may have been replaced since the last binding, and the
        /// panel is then docked on the right with floating allowed.
        /// </summary>
        public void ShowEnumAssociationPanel()
        {
            if (enumAssociationPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
            {
                enumAssociationPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                enumGridControl.DataSource = project.EnumAssociatioans;
                enumView.RefreshData();
                enumAssociationPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
                enumAssociationPanel.Options.AllowFloating = true;
            }
        }

        /// <summary>
        /// Needs currentGroup to be set. It fills the name, description and Root fields from that
        /// group and binds the three sub-grids to the group's own characteristic, measurement and
        /// subgroup lists before the panel is shown. Unlike ShowEnumAssociationPanel, it reloads
        /// everything on each call, even when the panel is already visible.
        /// </summary>
        public void ShowGroupPanel()
        {
            // A null or empty name shows as an empty box, and the description below is handled the
            // same way.
            if (string.IsNullOrEmpty(currentGroup.Name))
                this.groupNameEdit.Text = "";
            else
                this.groupNameEdit.Text = currentGroup.Name;
            if (string.IsNullOrEmpty(currentGroup.Description))
                this.groupDescriptionMemo.Text = "";
            else
                this.groupDescriptionMemo.Text = currentGroup.Description;

            this.groupRootCheck.Checked = currentGroup.Root;
            this.refCharacteristicsGridControl.DataSource = currentGroup.RefCharacteristis;
            this.groupRefCharacteristicGridView.RefreshData();
            this.refMeasurementGridControl.DataSource = currentGroup.RefMeasurements;
            this.groupRefMeasurementGridView.RefreshData();
            this.subGroupGridControl.DataSource = currentGroup.SubGroups;
            this.groupSubgroupView.RefreshData();

            groupDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
            groupDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            groupDockPanel.Options.AllowFloating = true;
        }

        /// <summary>
        /// Copy, Delete and Edit follow the caller's ItemSelected. Paste comes from
        /// EditPasteEnabled, whose getter can clear the enum selection. New is disabled only while
        /// the enum grid has focus, so it stays enabled in every other grid, including the group
        /// panel's sub-grids.
        /// </summary>
        public void PopuMenuState(bool ItemSelected)
        {
            this.CopyItem.Enabled = ItemSelected;
            this.DeleteItem.Enabled = ItemSelected;
            this.EditItem.Enabled = ItemSelected;
            this.PasteItem.Enabled = EditPasteEnabled;
            this.CreateNewItem.Enabled = !EnumAssociationFocused;
        }
       
    }
}
