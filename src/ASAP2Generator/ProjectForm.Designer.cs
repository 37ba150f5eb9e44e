namespace ASAP2Generator
{
    partial class ProjectForm
    {
        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.enumAssociationPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.enumGridControl = new DevExpress.XtraGrid.GridControl();
            this.enumView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.arrayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.enumName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.enumBottomPanel = new System.Windows.Forms.Panel();
            this.enumCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okEnumButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.subgroupTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.refMeasurementTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.refMeasurementGridControl = new DevExpress.XtraGrid.GridControl();
            this.groupRefMeasurementGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupRefMeasurementColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.refCharacteristicTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.refCharacteristicsGridControl = new DevExpress.XtraGrid.GridControl();
            this.groupRefCharacteristicGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupRefCharacteristicColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.subGroupTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.subGroupGridControl = new DevExpress.XtraGrid.GridControl();
            this.groupSubgroupView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupSubgroupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupDescriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            this.groupNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.groupRootCheck = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.groupCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.symbolSourcePanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.symbolSourceTreeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imaginNodeCheck = new DevExpress.Utils.ImageCollection(this.components);
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.sortButton = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.modeButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.filterEditPanel = new DevExpress.XtraEditors.PanelControl();
            this.filterEditBox = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nocaseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.filterLabelPanel = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.measurementsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelMeasurementGrid = new DevExpress.XtraEditors.PanelControl();
            this.measurementsGridControl = new DevExpress.XtraGrid.GridControl();
            this.projectGridPopupmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CreateNewItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.SelectAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.GoToGroupItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToCharacteristicItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToMeasurementItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measurementsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.measurementsNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.longIdentifierGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementsDataTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementsConversionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.resolutionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.accuracyGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementsLowerLimitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementsUpperLimitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementsSymbolAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bitmaskGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementFormatGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementDisplayIdentifierGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementsSymbolGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementInGroupGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.measurementManualFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelMeasurement = new DevExpress.XtraEditors.PanelControl();
            this.measurementCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.characteristicsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelCharacteristicGrid = new DevExpress.XtraEditors.PanelControl();
            this.characteristicsGridControl = new DevExpress.XtraGrid.GridControl();
            this.characteristicsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.characteristicsNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicLongIdentifierGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicsTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicsAddresstGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicDataType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicsRecordLayoutGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicsMaxDiffGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicsConversionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicsLowerLimitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicsUpperLimitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicFormatGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicBitmaskGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicsKeyNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicExtendedLowerLimitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicExtendedUpperLimitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicCalibrationAccessColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicDisplyIdentifierGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicInGroupGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.characteristicManulFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelCharacteristic = new DevExpress.XtraEditors.PanelControl();
            this.characteristicCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.axisptsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelAxisGrid = new DevExpress.XtraEditors.PanelControl();
            this.axesGridControl = new DevExpress.XtraGrid.GridControl();
            this.axesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.axisPointsNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPoitsLongIdentifierGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsAddressGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsInputQuantityGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsRecordLayoutGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsConversionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsMaxdiffGgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsMaxAxisPointsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsLowerLimitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsUpperLimitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointFormatGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsKeyNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsExtendedLowerLimitColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointExtendedUpperGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsDataTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsDisplayIdentifierColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointCalibrationAccessGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.axisPointsManulFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelAxis = new DevExpress.XtraEditors.PanelControl();
            this.axisCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.conversionMethodsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelMethodGrid = new DevExpress.XtraEditors.PanelControl();
            this.conversionMethodsGridControl = new DevExpress.XtraGrid.GridControl();
            this.conversionMethodsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.conversionMethodsNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conversionMethodLongIdentifierColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conversionMethodsTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conversionMethodsFormatGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conversionMethodsUnitGridControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conversionMethodFormulagridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conversionMethodInverseFormulargridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conversionMethodCoeffsgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conversionMethodRefTabColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelMethod = new DevExpress.XtraEditors.PanelControl();
            this.MethodCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.verbalConversionTablesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelConversionGrid = new DevExpress.XtraEditors.PanelControl();
            this.verbalConversionTablesGridControl = new DevExpress.XtraGrid.GridControl();
            this.verbalConversionTablesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.verbalConversionTableNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.verbalConversionTableValuesColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.verbalConversionTableKeyNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.verbalTableLongIdentifiergridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.verbalTableNumberValuePairsgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.verbalTableDefaultValuegridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.verbalConversionTableManulFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelConversionTable = new DevExpress.XtraEditors.PanelControl();
            this.conversionTableCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.recordLayoutsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelRecordLayoutGrid = new DevExpress.XtraEditors.PanelControl();
            this.recordLayoutsGridControl = new DevExpress.XtraGrid.GridControl();
            this.recordLayoutsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.recordLayoutsNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.recordLayoutsSummaryGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelRecordLayout = new DevExpress.XtraEditors.PanelControl();
            this.recordLayoutCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelGroupGrid = new DevExpress.XtraEditors.PanelControl();
            this.groupGridControl = new DevExpress.XtraGrid.GridControl();
            this.groupGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupLongIdentifierColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rootColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.refMeasurmentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.refCharacteristicColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.subGroupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.refFunctionListColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupInGroupGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelGroup = new DevExpress.XtraEditors.PanelControl();
            this.groupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.enumAssociationPanel.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            this.enumBottomPanel.SuspendLayout();
            this.groupDockPanel.SuspendLayout();
            this.controlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subgroupTabControl)).BeginInit();
            this.subgroupTabControl.SuspendLayout();
            this.refMeasurementTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refMeasurementGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRefMeasurementGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.refCharacteristicTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refCharacteristicsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRefCharacteristicGridView)).BeginInit();
            this.subGroupTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subGroupGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSubgroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDescriptionMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRootCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.symbolSourcePanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symbolSourceTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imaginNodeCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterEditPanel)).BeginInit();
            this.filterEditPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterEditBox.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nocaseCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLabelPanel)).BeginInit();
            this.filterLabelPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.measurementsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementGrid)).BeginInit();
            this.panelMeasurementGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measurementsGridControl)).BeginInit();
            this.projectGridPopupmenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measurementsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurement)).BeginInit();
            this.panelMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measurementCheckEdit.Properties)).BeginInit();
            this.characteristicsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCharacteristicGrid)).BeginInit();
            this.panelCharacteristicGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.characteristicsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.characteristicsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCharacteristic)).BeginInit();
            this.panelCharacteristic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.characteristicCheckEdit.Properties)).BeginInit();
            this.axisptsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAxisGrid)).BeginInit();
            this.panelAxisGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAxis)).BeginInit();
            this.panelAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axisCheckEdit.Properties)).BeginInit();
            this.conversionMethodsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMethodGrid)).BeginInit();
            this.panelMethodGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conversionMethodsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conversionMethodsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMethod)).BeginInit();
            this.panelMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MethodCheckEdit.Properties)).BeginInit();
            this.verbalConversionTablesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelConversionGrid)).BeginInit();
            this.panelConversionGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verbalConversionTablesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verbalConversionTablesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConversionTable)).BeginInit();
            this.panelConversionTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conversionTableCheckEdit.Properties)).BeginInit();
            this.recordLayoutsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecordLayoutGrid)).BeginInit();
            this.panelRecordLayoutGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordLayoutsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordLayoutsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecordLayout)).BeginInit();
            this.panelRecordLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordLayoutCheckEdit.Properties)).BeginInit();
            this.groupTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGroupGrid)).BeginInit();
            this.panelGroupGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGroup)).BeginInit();
            this.panelGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.enumAssociationPanel,
            this.groupDockPanel});
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.symbolSourcePanel});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // enumAssociationPanel
            // 
            this.enumAssociationPanel.Controls.Add(this.controlContainer1);
            this.enumAssociationPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.enumAssociationPanel.FloatSize = new System.Drawing.Size(300, 300);
            this.enumAssociationPanel.Hint = "using enum values as the index of an array";
            this.enumAssociationPanel.ID = new System.Guid("a2d35eb6-9cfc-43d1-830f-9345cf874e35");
            this.enumAssociationPanel.Location = new System.Drawing.Point(541, 0);
            this.enumAssociationPanel.Name = "enumAssociationPanel";
            this.enumAssociationPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.enumAssociationPanel.SavedIndex = 1;
            this.enumAssociationPanel.Size = new System.Drawing.Size(410, 438);
            this.enumAssociationPanel.Text = "Association Between Array And Enum";
            this.enumAssociationPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.enumAssociationPanel.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.enumAssociationPanel_ClosedPanel);
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.enumGridControl);
            this.controlContainer1.Controls.Add(this.enumBottomPanel);
            this.controlContainer1.Location = new System.Drawing.Point(3, 25);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(404, 410);
            this.controlContainer1.TabIndex = 0;
            // 
            // enumGridControl
            // 
            this.enumGridControl.AllowDrop = true;
            this.enumGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // enumGridControl.EmbeddedNavigator
            // 
            this.enumGridControl.EmbeddedNavigator.Name = "";
            this.enumGridControl.Location = new System.Drawing.Point(0, 0);
            this.enumGridControl.MainView = this.enumView;
            this.enumGridControl.Name = "enumGridControl";
            this.enumGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            this.enumGridControl.Size = new System.Drawing.Size(404, 385);
            this.enumGridControl.TabIndex = 1;
            this.enumGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.enumView});
            this.enumGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.enumGridControl_DragDrop);
            this.enumGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.enumGridControl_DragEnter);
            this.enumGridControl.Click += new System.EventHandler(this.enumGridControl_Click);
            // 
            // enumView
            // 
            this.enumView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.arrayName,
            this.enumName});
            this.enumView.GridControl = this.enumGridControl;
            this.enumView.Name = "enumView";
            this.enumView.OptionsSelection.MultiSelect = true;
            this.enumView.OptionsView.ShowGroupPanel = false;
            // 
            // arrayName
            // 
            this.arrayName.Caption = "Array Name";
            this.arrayName.FieldName = "ArrayName";
            this.arrayName.Name = "arrayName";
            this.arrayName.OptionsColumn.AllowEdit = false;
            this.arrayName.Visible = true;
            this.arrayName.VisibleIndex = 0;
            // 
            // enumName
            // 
            this.enumName.Caption = "Enum Name";
            this.enumName.ColumnEdit = this.repositoryItemComboBox1;
            this.enumName.FieldName = "EnumName";
            this.enumName.Name = "enumName";
            this.enumName.Visible = true;
            this.enumName.VisibleIndex = 1;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // enumBottomPanel
            // 
            this.enumBottomPanel.Controls.Add(this.enumCancelButton);
            this.enumBottomPanel.Controls.Add(this.okEnumButton);
            this.enumBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.enumBottomPanel.Location = new System.Drawing.Point(0, 385);
            this.enumBottomPanel.Name = "enumBottomPanel";
            this.enumBottomPanel.Size = new System.Drawing.Size(404, 25);
            this.enumBottomPanel.TabIndex = 0;
            // 
            // enumCancelButton
            // 
            this.enumCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.enumCancelButton.Location = new System.Drawing.Point(108, 0);
            this.enumCancelButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.enumCancelButton.Name = "enumCancelButton";
            this.enumCancelButton.Size = new System.Drawing.Size(100, 25);
            this.enumCancelButton.TabIndex = 4;
            this.enumCancelButton.Text = "Cancel";
            this.enumCancelButton.Click += new System.EventHandler(this.okEnumButton_Click);
            // 
            // okEnumButton
            // 
            this.okEnumButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okEnumButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.okEnumButton.Location = new System.Drawing.Point(0, 0);
            this.okEnumButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.okEnumButton.Name = "okEnumButton";
            this.okEnumButton.Size = new System.Drawing.Size(100, 25);
            this.okEnumButton.TabIndex = 3;
            this.okEnumButton.Text = "Apply";
            this.okEnumButton.Click += new System.EventHandler(this.okEnumButton_Click);
            // 
            // groupDockPanel
            // 
            this.groupDockPanel.Controls.Add(this.controlContainer2);
            this.groupDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.groupDockPanel.FloatSize = new System.Drawing.Size(236, 200);
            this.groupDockPanel.ID = new System.Guid("03f1b628-1318-4fc7-ba88-cf010ddbb754");
            this.groupDockPanel.Location = new System.Drawing.Point(615, 0);
            this.groupDockPanel.Name = "groupDockPanel";
            this.groupDockPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.groupDockPanel.SavedIndex = 0;
            this.groupDockPanel.Size = new System.Drawing.Size(336, 438);
            this.groupDockPanel.Text = "ASAP2 Group";
            this.groupDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.groupDockPanel.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.groupDockPanel_ClosedPanel);
            // 
            // controlContainer2
            // 
            this.controlContainer2.Controls.Add(this.layoutControl1);
            this.controlContainer2.Controls.Add(this.panelControl3);
            this.controlContainer2.Location = new System.Drawing.Point(3, 25);
            this.controlContainer2.Name = "controlContainer2";
            this.controlContainer2.Size = new System.Drawing.Size(330, 410);
            this.controlContainer2.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.subgroupTabControl);
            this.layoutControl1.Controls.Add(this.groupDescriptionMemo);
            this.layoutControl1.Controls.Add(this.groupNameEdit);
            this.layoutControl1.Controls.Add(this.groupRootCheck);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(330, 385);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // subgroupTabControl
            // 
            this.subgroupTabControl.Location = new System.Drawing.Point(7, 97);
            this.subgroupTabControl.Name = "subgroupTabControl";
            this.subgroupTabControl.SelectedTabPage = this.refMeasurementTabPage;
            this.subgroupTabControl.Size = new System.Drawing.Size(317, 282);
            this.subgroupTabControl.TabIndex = 10;
            this.subgroupTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.refMeasurementTabPage,
            this.refCharacteristicTabPage,
            this.subGroupTabPage});
            this.subgroupTabControl.Text = "xtraTabControl1";
            // 
            // refMeasurementTabPage
            // 
            this.refMeasurementTabPage.Controls.Add(this.refMeasurementGridControl);
            this.refMeasurementTabPage.Name = "refMeasurementTabPage";
            this.refMeasurementTabPage.Size = new System.Drawing.Size(308, 250);
            this.refMeasurementTabPage.Text = "Ref Measurements";
            // 
            // refMeasurementGridControl
            // 
            this.refMeasurementGridControl.AllowDrop = true;
            this.refMeasurementGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // refMeasurementGridControl.EmbeddedNavigator
            // 
            this.refMeasurementGridControl.EmbeddedNavigator.Name = "";
            this.refMeasurementGridControl.Location = new System.Drawing.Point(0, 0);
            this.refMeasurementGridControl.MainView = this.groupRefMeasurementGridView;
            this.refMeasurementGridControl.Name = "refMeasurementGridControl";
            this.refMeasurementGridControl.Size = new System.Drawing.Size(308, 250);
            this.refMeasurementGridControl.TabIndex = 0;
            this.refMeasurementGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupRefMeasurementGridView,
            this.gridView4});
            this.refMeasurementGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.refMeasurementGridControl_DragDrop);
            this.refMeasurementGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.refCharacteristicsGridControl_DragEnter);
            // 
            // groupRefMeasurementGridView
            // 
            this.groupRefMeasurementGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.groupRefMeasurementColumn});
            this.groupRefMeasurementGridView.GridControl = this.refMeasurementGridControl;
            this.groupRefMeasurementGridView.Name = "groupRefMeasurementGridView";
            this.groupRefMeasurementGridView.OptionsBehavior.Editable = false;
            this.groupRefMeasurementGridView.OptionsSelection.MultiSelect = true;
            this.groupRefMeasurementGridView.OptionsView.ShowGroupPanel = false;
            // 
            // groupRefMeasurementColumn
            // 
            this.groupRefMeasurementColumn.Caption = "Measurements";
            this.groupRefMeasurementColumn.FieldName = "Name";
            this.groupRefMeasurementColumn.Name = "groupRefMeasurementColumn";
            this.groupRefMeasurementColumn.Visible = true;
            this.groupRefMeasurementColumn.VisibleIndex = 0;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.refMeasurementGridControl;
            this.gridView4.Name = "gridView4";
            // 
            // refCharacteristicTabPage
            // 
            this.refCharacteristicTabPage.Controls.Add(this.refCharacteristicsGridControl);
            this.refCharacteristicTabPage.Name = "refCharacteristicTabPage";
            this.refCharacteristicTabPage.Size = new System.Drawing.Size(308, 250);
            this.refCharacteristicTabPage.Text = "Ref Characteristics";
            // 
            // refCharacteristicsGridControl
            // 
            this.refCharacteristicsGridControl.AllowDrop = true;
            this.refCharacteristicsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // refCharacteristicsGridControl.EmbeddedNavigator
            // 
            this.refCharacteristicsGridControl.EmbeddedNavigator.Name = "";
            this.refCharacteristicsGridControl.Location = new System.Drawing.Point(0, 0);
            this.refCharacteristicsGridControl.MainView = this.groupRefCharacteristicGridView;
            this.refCharacteristicsGridControl.Name = "refCharacteristicsGridControl";
            this.refCharacteristicsGridControl.Size = new System.Drawing.Size(308, 250);
            this.refCharacteristicsGridControl.TabIndex = 0;
            this.refCharacteristicsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupRefCharacteristicGridView});
            this.refCharacteristicsGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.refCharacteristicsGridControl_DragDrop);
            this.refCharacteristicsGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.refCharacteristicsGridControl_DragEnter);
            // 
            // groupRefCharacteristicGridView
            // 
            this.groupRefCharacteristicGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.groupRefCharacteristicColumn});
            this.groupRefCharacteristicGridView.GridControl = this.refCharacteristicsGridControl;
            this.groupRefCharacteristicGridView.Name = "groupRefCharacteristicGridView";
            this.groupRefCharacteristicGridView.OptionsBehavior.Editable = false;
            this.groupRefCharacteristicGridView.OptionsSelection.MultiSelect = true;
            this.groupRefCharacteristicGridView.OptionsView.ShowGroupPanel = false;
            // 
            // groupRefCharacteristicColumn
            // 
            this.groupRefCharacteristicColumn.Caption = "Characteristics";
            this.groupRefCharacteristicColumn.FieldName = "Name";
            this.groupRefCharacteristicColumn.Name = "groupRefCharacteristicColumn";
            this.groupRefCharacteristicColumn.Visible = true;
            this.groupRefCharacteristicColumn.VisibleIndex = 0;
            // 
            // subGroupTabPage
            // 
            this.subGroupTabPage.Controls.Add(this.subGroupGridControl);
            this.subGroupTabPage.Name = "subGroupTabPage";
            this.subGroupTabPage.Size = new System.Drawing.Size(308, 250);
            this.subGroupTabPage.Text = "Subgroup";
            // 
            // subGroupGridControl
            // 
            this.subGroupGridControl.AllowDrop = true;
            this.subGroupGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // subGroupGridControl.EmbeddedNavigator
            // 
            this.subGroupGridControl.EmbeddedNavigator.Name = "";
            this.subGroupGridControl.Location = new System.Drawing.Point(0, 0);
            this.subGroupGridControl.MainView = this.groupSubgroupView;
            this.subGroupGridControl.Name = "subGroupGridControl";
            this.subGroupGridControl.Size = new System.Drawing.Size(308, 250);
            this.subGroupGridControl.TabIndex = 0;
            this.subGroupGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupSubgroupView});
            this.subGroupGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.subGroupGridControl_DragDrop);
            this.subGroupGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.refCharacteristicsGridControl_DragEnter);
            // 
            // groupSubgroupView
            // 
            this.groupSubgroupView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.groupSubgroupColumn});
            this.groupSubgroupView.GridControl = this.subGroupGridControl;
            this.groupSubgroupView.Name = "groupSubgroupView";
            this.groupSubgroupView.OptionsBehavior.Editable = false;
            this.groupSubgroupView.OptionsSelection.MultiSelect = true;
            this.groupSubgroupView.OptionsView.ShowGroupPanel = false;
            // 
            // groupSubgroupColumn
            // 
            this.groupSubgroupColumn.Caption = "Subgroups";
            this.groupSubgroupColumn.FieldName = "Name";
            this.groupSubgroupColumn.Name = "groupSubgroupColumn";
            this.groupSubgroupColumn.Visible = true;
            this.groupSubgroupColumn.VisibleIndex = 0;
            // 
            // groupDescriptionMemo
            // 
            this.groupDescriptionMemo.Location = new System.Drawing.Point(72, 39);
            this.groupDescriptionMemo.Name = "groupDescriptionMemo";
            this.groupDescriptionMemo.Size = new System.Drawing.Size(252, 47);
            this.groupDescriptionMemo.StyleController = this.layoutControl1;
            this.groupDescriptionMemo.TabIndex = 9;
            // 
            // groupNameEdit
            // 
            this.groupNameEdit.Location = new System.Drawing.Point(72, 7);
            this.groupNameEdit.Name = "groupNameEdit";
            this.groupNameEdit.Size = new System.Drawing.Size(189, 21);
            this.groupNameEdit.StyleController = this.layoutControl1;
            this.groupNameEdit.TabIndex = 4;
            // 
            // groupRootCheck
            // 
            this.groupRootCheck.Location = new System.Drawing.Point(272, 7);
            this.groupRootCheck.Name = "groupRootCheck";
            this.groupRootCheck.Properties.Caption = "Root";
            this.groupRootCheck.Size = new System.Drawing.Size(52, 19);
            this.groupRootCheck.StyleController = this.layoutControl1;
            this.groupRootCheck.TabIndex = 8;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(330, 385);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupNameEdit;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(265, 32);
            this.layoutControlItem1.Text = "Name:";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(60, 20);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupRootCheck;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(265, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(63, 32);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.groupDescriptionMemo;
            this.layoutControlItem4.CustomizationFormText = "Description";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(328, 58);
            this.layoutControlItem4.Text = "Description";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(60, 20);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.subgroupTabControl;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(328, 293);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.groupCancelButton);
            this.panelControl3.Controls.Add(this.groupOKButton);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 385);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(330, 25);
            this.panelControl3.TabIndex = 0;
            // 
            // groupCancelButton
            // 
            this.groupCancelButton.AccessibleName = "";
            this.groupCancelButton.Location = new System.Drawing.Point(109, 0);
            this.groupCancelButton.Name = "groupCancelButton";
            this.groupCancelButton.Size = new System.Drawing.Size(100, 25);
            this.groupCancelButton.TabIndex = 1;
            this.groupCancelButton.Text = "Cancel";
            this.groupCancelButton.Click += new System.EventHandler(this.groupCancelButton_Click);
            // 
            // groupOKButton
            // 
            this.groupOKButton.Location = new System.Drawing.Point(0, 0);
            this.groupOKButton.Name = "groupOKButton";
            this.groupOKButton.Size = new System.Drawing.Size(100, 25);
            this.groupOKButton.TabIndex = 0;
            this.groupOKButton.Text = "Apply";
            this.groupOKButton.Click += new System.EventHandler(this.groupOKButton_Click);
            // 
            // symbolSourcePanel
            // 
            this.symbolSourcePanel.Controls.Add(this.dockPanel1_Container);
            this.symbolSourcePanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.symbolSourcePanel.ID = new System.Guid("735e74b1-50ee-4b84-a02e-a4e005ad5704");
            this.symbolSourcePanel.Location = new System.Drawing.Point(0, 0);
            this.symbolSourcePanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.symbolSourcePanel.Name = "symbolSourcePanel";
            this.symbolSourcePanel.Size = new System.Drawing.Size(214, 566);
            this.symbolSourcePanel.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.symbolSourcePanel_ClosedPanel);
            this.symbolSourcePanel.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.symbolSourcePanel_ClosingPanel);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.panel3);
            this.dockPanel1_Container.Controls.Add(this.filterPanel);
            this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
            this.dockPanel1_Container.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(208, 538);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.symbolSourceTreeList);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 43);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(208, 495);
            this.panel3.TabIndex = 6;
            // 
            // symbolSourceTreeList
            // 
            this.symbolSourceTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2});
            this.symbolSourceTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolSourceTreeList.Location = new System.Drawing.Point(0, 0);
            this.symbolSourceTreeList.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.symbolSourceTreeList.Name = "symbolSourceTreeList";
            this.symbolSourceTreeList.OptionsBehavior.Editable = false;
            this.symbolSourceTreeList.OptionsSelection.MultiSelect = true;
            this.symbolSourceTreeList.OptionsSelection.UseIndicatorForSelection = true;
            this.symbolSourceTreeList.OptionsView.ShowColumns = false;
            this.symbolSourceTreeList.OptionsView.ShowHorzLines = false;
            this.symbolSourceTreeList.OptionsView.ShowIndicator = false;
            this.symbolSourceTreeList.OptionsView.ShowVertLines = false;
            this.symbolSourceTreeList.Size = new System.Drawing.Size(208, 495);
            this.symbolSourceTreeList.StateImageList = this.imaginNodeCheck;
            this.symbolSourceTreeList.TabIndex = 0;
            this.symbolSourceTreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.symbolSourceTreeList_MouseDown);
            this.symbolSourceTreeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.symbolSourceTreeList_BeforeExpand);
            this.symbolSourceTreeList.DoubleClick += new System.EventHandler(this.symbolSourceTreeList_DoubleClick);
            this.symbolSourceTreeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.symbolSourceTreeList_MouseMove);
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "treeListColumn2";
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            // 
            // imaginNodeCheck
            // 
            this.imaginNodeCheck.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imaginNodeCheck.ImageStream")));
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.panelControl2);
            this.filterPanel.Controls.Add(this.panelControl1);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(208, 43);
            this.filterPanel.TabIndex = 2;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl2.Controls.Add(this.splitContainerControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 21);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(208, 22);
            this.panelControl2.TabIndex = 1;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Location = new System.Drawing.Point(2, 2);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.splitContainerControl1.Panel1.Controls.Add(this.sortButton);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.splitContainerControl1.Panel2.Controls.Add(this.modeButton);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(204, 18);
            this.splitContainerControl1.SplitterPosition = 110;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // sortButton
            // 
            this.sortButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.sortButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sortButton.ImageList = this.imageCollection1;
            this.sortButton.Location = new System.Drawing.Point(0, 0);
            this.sortButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.sortButton.Name = "sortButton";
            this.sortButton.Size = new System.Drawing.Size(110, 18);
            this.sortButton.TabIndex = 0;
            this.sortButton.Text = "Sort";
            this.sortButton.Click += new System.EventHandler(this.sortButton_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // modeButton
            // 
            this.modeButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.modeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modeButton.ImageIndex = 2;
            this.modeButton.ImageList = this.imageCollection1;
            this.modeButton.Location = new System.Drawing.Point(0, 0);
            this.modeButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.modeButton.Name = "modeButton";
            this.modeButton.Size = new System.Drawing.Size(88, 18);
            this.modeButton.TabIndex = 0;
            this.modeButton.Text = "Tree Mode";
            this.modeButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Controls.Add(this.filterEditPanel);
            this.panelControl1.Controls.Add(this.panel1);
            this.panelControl1.Controls.Add(this.filterLabelPanel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(208, 21);
            this.panelControl1.TabIndex = 0;
            // 
            // filterEditPanel
            // 
            this.filterEditPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterEditPanel.Controls.Add(this.filterEditBox);
            this.filterEditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterEditPanel.Location = new System.Drawing.Point(34, 2);
            this.filterEditPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.filterEditPanel.Name = "filterEditPanel";
            this.filterEditPanel.Size = new System.Drawing.Size(104, 17);
            this.filterEditPanel.TabIndex = 9;
            // 
            // filterEditBox
            // 
            this.filterEditBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterEditBox.Location = new System.Drawing.Point(0, 0);
            this.filterEditBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.filterEditBox.Name = "filterEditBox";
            this.filterEditBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterEditBox.Properties.Appearance.Options.UseFont = true;
            this.filterEditBox.Size = new System.Drawing.Size(104, 17);
            this.filterEditBox.TabIndex = 2;
            this.filterEditBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.filterEditBox_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.nocaseCheckEdit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(138, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(68, 17);
            this.panel1.TabIndex = 8;
            // 
            // nocaseCheckEdit
            // 
            this.nocaseCheckEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nocaseCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.nocaseCheckEdit.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.nocaseCheckEdit.Name = "nocaseCheckEdit";
            this.nocaseCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nocaseCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.nocaseCheckEdit.Properties.Caption = "No Case";
            this.nocaseCheckEdit.Size = new System.Drawing.Size(68, 19);
            this.nocaseCheckEdit.TabIndex = 2;
            // 
            // filterLabelPanel
            // 
            this.filterLabelPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterLabelPanel.Controls.Add(this.label1);
            this.filterLabelPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.filterLabelPanel.Location = new System.Drawing.Point(2, 2);
            this.filterLabelPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.filterLabelPanel.Name = "filterLabelPanel";
            this.filterLabelPanel.Size = new System.Drawing.Size(32, 17);
            this.filterLabelPanel.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 2);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Filter";
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(214, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.measurementsTabPage;
            this.tabControl.Size = new System.Drawing.Size(726, 566);
            this.tabControl.TabIndex = 9;
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.measurementsTabPage,
            this.characteristicsTabPage,
            this.axisptsTabPage,
            this.conversionMethodsTabPage,
            this.verbalConversionTablesTabPage,
            this.recordLayoutsTabPage,
            this.groupTabPage});
            // 
            // measurementsTabPage
            // 
            this.measurementsTabPage.Controls.Add(this.panelMeasurementGrid);
            this.measurementsTabPage.Controls.Add(this.panelMeasurement);
            this.measurementsTabPage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.measurementsTabPage.Name = "measurementsTabPage";
            this.measurementsTabPage.Size = new System.Drawing.Size(717, 534);
            this.measurementsTabPage.Text = "Measurements";
            this.measurementsTabPage.Leave += new System.EventHandler(this.measurementsTabPage_Leave);
            // 
            // panelMeasurementGrid
            // 
            this.panelMeasurementGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMeasurementGrid.Controls.Add(this.measurementsGridControl);
            this.panelMeasurementGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMeasurementGrid.Location = new System.Drawing.Point(0, 21);
            this.panelMeasurementGrid.Name = "panelMeasurementGrid";
            this.panelMeasurementGrid.Size = new System.Drawing.Size(717, 513);
            this.panelMeasurementGrid.TabIndex = 2;
            // 
            // measurementsGridControl
            // 
            this.measurementsGridControl.AllowDrop = true;
            this.measurementsGridControl.ContextMenuStrip = this.projectGridPopupmenu;
            this.measurementsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // measurementsGridControl.EmbeddedNavigator
            // 
            this.measurementsGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.measurementsGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.measurementsGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.measurementsGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.measurementsGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.measurementsGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.measurementsGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.measurementsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.measurementsGridControl.EmbeddedNavigator.Name = "";
            this.measurementsGridControl.Location = new System.Drawing.Point(0, 0);
            this.measurementsGridControl.MainView = this.measurementsGridView;
            this.measurementsGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.measurementsGridControl.Name = "measurementsGridControl";
            this.measurementsGridControl.Size = new System.Drawing.Size(717, 513);
            this.measurementsGridControl.TabIndex = 1;
            this.measurementsGridControl.UseEmbeddedNavigator = true;
            this.measurementsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.measurementsGridView,
            this.gridView2});
            this.measurementsGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.characteristicsGridControl_MouseUp);
            this.measurementsGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.measurementsGridControl_DragDrop);
            this.measurementsGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.measurementsGridControl_MouseMove);
            this.measurementsGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.characteristicsGridControl_MouseDown);
            this.measurementsGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridControl_DragEnter);
            // 
            // projectGridPopupmenu
            // 
            this.projectGridPopupmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CreateNewItem,
            this.EditItem,
            this.DeleteItem,
            this.CopyItem,
            this.PasteItem,
            this.toolStripMenuItem1,
            this.SelectAllItem,
            this.toolStripMenuItem2,
            this.GoToGroupItem,
            this.moveToCharacteristicItem,
            this.moveToMeasurementItem});
            this.projectGridPopupmenu.Name = "contextMenuStrip1";
            this.projectGridPopupmenu.Size = new System.Drawing.Size(210, 214);
            this.projectGridPopupmenu.Opening += new System.ComponentModel.CancelEventHandler(this.projectGridPopupmenu_Opening);
            this.projectGridPopupmenu.Click += new System.EventHandler(this.projectGridPopupmenu_Click);
            // 
            // CreateNewItem
            // 
            this.CreateNewItem.Image = ((System.Drawing.Image)(resources.GetObject("CreateNewItem.Image")));
            this.CreateNewItem.Name = "CreateNewItem";
            this.CreateNewItem.Size = new System.Drawing.Size(209, 22);
            this.CreateNewItem.Text = "Create";
            this.CreateNewItem.Click += new System.EventHandler(this.CreateNewItem_Click);
            // 
            // EditItem
            // 
            this.EditItem.Image = ((System.Drawing.Image)(resources.GetObject("EditItem.Image")));
            this.EditItem.Name = "EditItem";
            this.EditItem.Size = new System.Drawing.Size(209, 22);
            this.EditItem.Text = "Edit";
            this.EditItem.Click += new System.EventHandler(this.EditItem_Click);
            // 
            // DeleteItem
            // 
            this.DeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("DeleteItem.Image")));
            this.DeleteItem.Name = "DeleteItem";
            this.DeleteItem.Size = new System.Drawing.Size(209, 22);
            this.DeleteItem.Text = "Delete";
            this.DeleteItem.Click += new System.EventHandler(this.DeleteItem_Click);
            // 
            // CopyItem
            // 
            this.CopyItem.Image = ((System.Drawing.Image)(resources.GetObject("CopyItem.Image")));
            this.CopyItem.Name = "CopyItem";
            this.CopyItem.Size = new System.Drawing.Size(209, 22);
            this.CopyItem.Text = "Copy";
            this.CopyItem.Click += new System.EventHandler(this.CopyItem_Click);
            // 
            // PasteItem
            // 
            this.PasteItem.Image = ((System.Drawing.Image)(resources.GetObject("PasteItem.Image")));
            this.PasteItem.Name = "PasteItem";
            this.PasteItem.Size = new System.Drawing.Size(209, 22);
            this.PasteItem.Text = "Paste";
            this.PasteItem.Click += new System.EventHandler(this.PasteItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(206, 6);
            // 
            // SelectAllItem
            // 
            this.SelectAllItem.Image = ((System.Drawing.Image)(resources.GetObject("SelectAllItem.Image")));
            this.SelectAllItem.Name = "SelectAllItem";
            this.SelectAllItem.Size = new System.Drawing.Size(209, 22);
            this.SelectAllItem.Text = "Select all";
            this.SelectAllItem.Click += new System.EventHandler(this.SelectAllItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(206, 6);
            // 
            // GoToGroupItem
            // 
            this.GoToGroupItem.Image = ((System.Drawing.Image)(resources.GetObject("GoToGroupItem.Image")));
            this.GoToGroupItem.Name = "GoToGroupItem";
            this.GoToGroupItem.Size = new System.Drawing.Size(209, 22);
            this.GoToGroupItem.Text = "Go to item\'s group";
            this.GoToGroupItem.Click += new System.EventHandler(this.goToGroupToolStripMenuItem_Click);
            // 
            // moveToCharacteristicItem
            // 
            this.moveToCharacteristicItem.Image = global::ASAP2Generator.Properties.Resources.stock_node_move_24x24;
            this.moveToCharacteristicItem.Name = "moveToCharacteristicItem";
            this.moveToCharacteristicItem.Size = new System.Drawing.Size(209, 22);
            this.moveToCharacteristicItem.Text = "Move to characteristic";
            this.moveToCharacteristicItem.Click += new System.EventHandler(this.moveToCharacteristicItem_Click);
            // 
            // moveToMeasurementItem
            // 
            this.moveToMeasurementItem.Image = global::ASAP2Generator.Properties.Resources.stock_node_move_24x24;
            this.moveToMeasurementItem.Name = "moveToMeasurementItem";
            this.moveToMeasurementItem.Size = new System.Drawing.Size(209, 22);
            this.moveToMeasurementItem.Text = "Move to Measurement";
            this.moveToMeasurementItem.Click += new System.EventHandler(this.moveToMeasurementItem_Click);
            // 
            // measurementsGridView
            // 
            this.measurementsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.measurementsNameGridColumn,
            this.longIdentifierGridColumn,
            this.measurementsDataTypeGridColumn,
            this.measurementsConversionGridColumn,
            this.resolutionGridColumn,
            this.accuracyGridColumn,
            this.measurementsLowerLimitGridColumn,
            this.measurementsUpperLimitGridColumn,
            this.measurementsSymbolAddress,
            this.bitmaskGridColumn,
            this.measurementFormatGridColumn,
            this.measurementDisplayIdentifierGridColumn,
            this.measurementsSymbolGridColumn,
            this.measurementInGroupGridColumn,
            this.measurementManualFlag});
            this.measurementsGridView.GridControl = this.measurementsGridControl;
            this.measurementsGridView.Name = "measurementsGridView";
            this.measurementsGridView.OptionsBehavior.Editable = false;
            this.measurementsGridView.OptionsMenu.EnableColumnMenu = false;
            this.measurementsGridView.OptionsMenu.EnableFooterMenu = false;
            this.measurementsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.measurementsGridView.OptionsSelection.MultiSelect = true;
            this.measurementsGridView.OptionsView.ShowAutoFilterRow = true;
            this.measurementsGridView.OptionsView.ShowDetailButtons = false;
            this.measurementsGridView.OptionsView.ShowGroupPanel = false;
            this.measurementsGridView.ShowCustomizationForm += new System.EventHandler(this.measurementsGridView_ShowCustomizationForm);
            this.measurementsGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.measurementsGridView_CustomUnboundColumnData);
            this.measurementsGridView.DoubleClick += new System.EventHandler(this.measurementsGridView_DoubleClick);
            this.measurementsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.measurementsGridView_RowCellStyle);
            this.measurementsGridView.HideCustomizationForm += new System.EventHandler(this.measurementsGridView_HideCustomizationForm);
            // 
            // measurementsNameGridColumn
            // 
            this.measurementsNameGridColumn.Caption = "Name";
            this.measurementsNameGridColumn.FieldName = "Name";
            this.measurementsNameGridColumn.Name = "measurementsNameGridColumn";
            this.measurementsNameGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.measurementsNameGridColumn.Visible = true;
            this.measurementsNameGridColumn.VisibleIndex = 0;
            this.measurementsNameGridColumn.Width = 62;
            // 
            // longIdentifierGridColumn
            // 
            this.longIdentifierGridColumn.Caption = "LongIdentifier";
            this.longIdentifierGridColumn.FieldName = "LongIdentifier";
            this.longIdentifierGridColumn.Name = "longIdentifierGridColumn";
            // 
            // measurementsDataTypeGridColumn
            // 
            this.measurementsDataTypeGridColumn.Caption = "Data Type";
            this.measurementsDataTypeGridColumn.FieldName = "DataType";
            this.measurementsDataTypeGridColumn.Name = "measurementsDataTypeGridColumn";
            this.measurementsDataTypeGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.measurementsDataTypeGridColumn.Visible = true;
            this.measurementsDataTypeGridColumn.VisibleIndex = 1;
            this.measurementsDataTypeGridColumn.Width = 62;
            // 
            // measurementsConversionGridColumn
            // 
            this.measurementsConversionGridColumn.Caption = "Conversion";
            this.measurementsConversionGridColumn.FieldName = "Conversion";
            this.measurementsConversionGridColumn.Name = "measurementsConversionGridColumn";
            this.measurementsConversionGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.measurementsConversionGridColumn.Visible = true;
            this.measurementsConversionGridColumn.VisibleIndex = 3;
            this.measurementsConversionGridColumn.Width = 62;
            // 
            // resolutionGridColumn
            // 
            this.resolutionGridColumn.Caption = "Resolution";
            this.resolutionGridColumn.FieldName = "Resolution";
            this.resolutionGridColumn.Name = "resolutionGridColumn";
            this.resolutionGridColumn.Visible = true;
            this.resolutionGridColumn.VisibleIndex = 6;
            this.resolutionGridColumn.Width = 62;
            // 
            // accuracyGridColumn
            // 
            this.accuracyGridColumn.Caption = "Accuracy";
            this.accuracyGridColumn.FieldName = "Accuracy";
            this.accuracyGridColumn.Name = "accuracyGridColumn";
            this.accuracyGridColumn.Visible = true;
            this.accuracyGridColumn.VisibleIndex = 7;
            this.accuracyGridColumn.Width = 62;
            // 
            // measurementsLowerLimitGridColumn
            // 
            this.measurementsLowerLimitGridColumn.Caption = "LowerLimit";
            this.measurementsLowerLimitGridColumn.FieldName = "LowerLimit";
            this.measurementsLowerLimitGridColumn.Name = "measurementsLowerLimitGridColumn";
            this.measurementsLowerLimitGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.measurementsLowerLimitGridColumn.Visible = true;
            this.measurementsLowerLimitGridColumn.VisibleIndex = 4;
            this.measurementsLowerLimitGridColumn.Width = 62;
            // 
            // measurementsUpperLimitGridColumn
            // 
            this.measurementsUpperLimitGridColumn.Caption = "UpperLimit";
            this.measurementsUpperLimitGridColumn.FieldName = "UpperLimit";
            this.measurementsUpperLimitGridColumn.Name = "measurementsUpperLimitGridColumn";
            this.measurementsUpperLimitGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.measurementsUpperLimitGridColumn.Visible = true;
            this.measurementsUpperLimitGridColumn.VisibleIndex = 5;
            this.measurementsUpperLimitGridColumn.Width = 62;
            // 
            // measurementsSymbolAddress
            // 
            this.measurementsSymbolAddress.Caption = "EcuAddress";
            this.measurementsSymbolAddress.DisplayFormat.FormatString = "x";
            this.measurementsSymbolAddress.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.measurementsSymbolAddress.FieldName = "Address";
            this.measurementsSymbolAddress.Name = "measurementsSymbolAddress";
            this.measurementsSymbolAddress.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.measurementsSymbolAddress.Visible = true;
            this.measurementsSymbolAddress.VisibleIndex = 2;
            this.measurementsSymbolAddress.Width = 62;
            // 
            // bitmaskGridColumn
            // 
            this.bitmaskGridColumn.Caption = "BitMask";
            this.bitmaskGridColumn.DisplayFormat.FormatString = "X";
            this.bitmaskGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bitmaskGridColumn.FieldName = "BitMask";
            this.bitmaskGridColumn.Name = "bitmaskGridColumn";
            this.bitmaskGridColumn.Visible = true;
            this.bitmaskGridColumn.VisibleIndex = 8;
            this.bitmaskGridColumn.Width = 62;
            // 
            // measurementFormatGridColumn
            // 
            this.measurementFormatGridColumn.Caption = "Format";
            this.measurementFormatGridColumn.FieldName = "Format";
            this.measurementFormatGridColumn.Name = "measurementFormatGridColumn";
            this.measurementFormatGridColumn.Visible = true;
            this.measurementFormatGridColumn.VisibleIndex = 9;
            this.measurementFormatGridColumn.Width = 62;
            // 
            // measurementDisplayIdentifierGridColumn
            // 
            this.measurementDisplayIdentifierGridColumn.Caption = "DisplayIdentifier";
            this.measurementDisplayIdentifierGridColumn.FieldName = "DisplayIdentifier";
            this.measurementDisplayIdentifierGridColumn.Name = "measurementDisplayIdentifierGridColumn";
            // 
            // measurementsSymbolGridColumn
            // 
            this.measurementsSymbolGridColumn.Caption = "KeyName";
            this.measurementsSymbolGridColumn.FieldName = "KeyName";
            this.measurementsSymbolGridColumn.Name = "measurementsSymbolGridColumn";
            this.measurementsSymbolGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            // 
            // measurementInGroupGridColumn
            // 
            this.measurementInGroupGridColumn.Caption = "In Group";
            this.measurementInGroupGridColumn.FieldName = "inGroupGridColumn";
            this.measurementInGroupGridColumn.Name = "measurementInGroupGridColumn";
            this.measurementInGroupGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.measurementInGroupGridColumn.Visible = true;
            this.measurementInGroupGridColumn.VisibleIndex = 10;
            this.measurementInGroupGridColumn.Width = 72;
            // 
            // measurementManualFlag
            // 
            this.measurementManualFlag.Caption = "Manual Flag";
            this.measurementManualFlag.FieldName = "measurementManualFlag";
            this.measurementManualFlag.Name = "measurementManualFlag";
            this.measurementManualFlag.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.measurementsGridControl;
            this.gridView2.Name = "gridView2";
            // 
            // panelMeasurement
            // 
            this.panelMeasurement.Controls.Add(this.measurementCheckEdit);
            this.panelMeasurement.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMeasurement.Location = new System.Drawing.Point(0, 0);
            this.panelMeasurement.Name = "panelMeasurement";
            this.panelMeasurement.Size = new System.Drawing.Size(717, 21);
            this.panelMeasurement.TabIndex = 1;
            // 
            // measurementCheckEdit
            // 
            this.measurementCheckEdit.Location = new System.Drawing.Point(5, 0);
            this.measurementCheckEdit.Name = "measurementCheckEdit";
            this.measurementCheckEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.measurementCheckEdit.Properties.Appearance.Options.UseBackColor = true;
            this.measurementCheckEdit.Properties.Caption = "Show Columns Customization";
            this.measurementCheckEdit.Size = new System.Drawing.Size(192, 19);
            this.measurementCheckEdit.TabIndex = 0;
            this.measurementCheckEdit.CheckedChanged += new System.EventHandler(this.measurementCheckEdit_CheckedChanged);
            // 
            // characteristicsTabPage
            // 
            this.characteristicsTabPage.Controls.Add(this.panelCharacteristicGrid);
            this.characteristicsTabPage.Controls.Add(this.panelCharacteristic);
            this.characteristicsTabPage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.characteristicsTabPage.Name = "characteristicsTabPage";
            this.characteristicsTabPage.Size = new System.Drawing.Size(717, 534);
            this.characteristicsTabPage.Text = "Characteristics";
            this.characteristicsTabPage.Leave += new System.EventHandler(this.measurementsTabPage_Leave);
            // 
            // panelCharacteristicGrid
            // 
            this.panelCharacteristicGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCharacteristicGrid.Controls.Add(this.characteristicsGridControl);
            this.panelCharacteristicGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCharacteristicGrid.Location = new System.Drawing.Point(0, 21);
            this.panelCharacteristicGrid.Name = "panelCharacteristicGrid";
            this.panelCharacteristicGrid.Size = new System.Drawing.Size(717, 513);
            this.panelCharacteristicGrid.TabIndex = 2;
            // 
            // characteristicsGridControl
            // 
            this.characteristicsGridControl.AllowDrop = true;
            this.characteristicsGridControl.ContextMenuStrip = this.projectGridPopupmenu;
            this.characteristicsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // characteristicsGridControl.EmbeddedNavigator
            // 
            this.characteristicsGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.characteristicsGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.characteristicsGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.characteristicsGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.characteristicsGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.characteristicsGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.characteristicsGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.characteristicsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.characteristicsGridControl.EmbeddedNavigator.Name = "";
            this.characteristicsGridControl.Location = new System.Drawing.Point(0, 0);
            this.characteristicsGridControl.MainView = this.characteristicsGridView;
            this.characteristicsGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.characteristicsGridControl.Name = "characteristicsGridControl";
            this.characteristicsGridControl.Size = new System.Drawing.Size(717, 513);
            this.characteristicsGridControl.TabIndex = 2;
            this.characteristicsGridControl.UseEmbeddedNavigator = true;
            this.characteristicsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.characteristicsGridView});
            this.characteristicsGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.characteristicsGridControl_MouseUp);
            this.characteristicsGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.characteristicsGridControl_DragDrop);
            this.characteristicsGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.characteristicsGridControl_MouseMove);
            this.characteristicsGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.characteristicsGridControl_MouseDown);
            this.characteristicsGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridControl_DragEnter);
            // 
            // characteristicsGridView
            // 
            this.characteristicsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.characteristicsNameGridColumn,
            this.characteristicLongIdentifierGridColumn,
            this.characteristicsTypeGridColumn,
            this.characteristicsAddresstGridColumn,
            this.characteristicDataType,
            this.characteristicsRecordLayoutGridColumn,
            this.characteristicsMaxDiffGridColumn,
            this.characteristicsConversionGridColumn,
            this.characteristicsLowerLimitGridColumn,
            this.characteristicsUpperLimitGridColumn,
            this.characteristicFormatGridColumn,
            this.characteristicBitmaskGridColumn,
            this.characteristicsKeyNameGridColumn,
            this.characteristicExtendedLowerLimitGridColumn,
            this.characteristicExtendedUpperLimitGridColumn,
            this.characteristicCalibrationAccessColumn,
            this.characteristicDisplyIdentifierGridColumn,
            this.characteristicInGroupGridColumn,
            this.characteristicManulFlag});
            this.characteristicsGridView.GridControl = this.characteristicsGridControl;
            this.characteristicsGridView.Name = "characteristicsGridView";
            this.characteristicsGridView.OptionsBehavior.Editable = false;
            this.characteristicsGridView.OptionsMenu.EnableColumnMenu = false;
            this.characteristicsGridView.OptionsMenu.EnableFooterMenu = false;
            this.characteristicsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.characteristicsGridView.OptionsSelection.MultiSelect = true;
            this.characteristicsGridView.OptionsView.ShowAutoFilterRow = true;
            this.characteristicsGridView.OptionsView.ShowDetailButtons = false;
            this.characteristicsGridView.OptionsView.ShowGroupPanel = false;
            this.characteristicsGridView.ShowCustomizationForm += new System.EventHandler(this.characteristicsGridView_ShowCustomizationForm);
            this.characteristicsGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.characteristicsGridView_CustomUnboundColumnData);
            this.characteristicsGridView.DoubleClick += new System.EventHandler(this.characteristicsGridView_DoubleClick);
            this.characteristicsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.measurementsGridView_RowCellStyle);
            this.characteristicsGridView.HideCustomizationForm += new System.EventHandler(this.characteristicsGridView_HideCustomizationForm);
            // 
            // characteristicsNameGridColumn
            // 
            this.characteristicsNameGridColumn.Caption = "Name";
            this.characteristicsNameGridColumn.DisplayFormat.FormatString = "x";
            this.characteristicsNameGridColumn.FieldName = "Name";
            this.characteristicsNameGridColumn.Name = "characteristicsNameGridColumn";
            this.characteristicsNameGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.characteristicsNameGridColumn.Visible = true;
            this.characteristicsNameGridColumn.VisibleIndex = 0;
            this.characteristicsNameGridColumn.Width = 68;
            // 
            // characteristicLongIdentifierGridColumn
            // 
            this.characteristicLongIdentifierGridColumn.Caption = "LongIdentifier";
            this.characteristicLongIdentifierGridColumn.FieldName = "LongIdentifier";
            this.characteristicLongIdentifierGridColumn.Name = "characteristicLongIdentifierGridColumn";
            this.characteristicLongIdentifierGridColumn.Width = 62;
            // 
            // characteristicsTypeGridColumn
            // 
            this.characteristicsTypeGridColumn.Caption = "Type";
            this.characteristicsTypeGridColumn.FieldName = "Type";
            this.characteristicsTypeGridColumn.Name = "characteristicsTypeGridColumn";
            this.characteristicsTypeGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.characteristicsTypeGridColumn.Visible = true;
            this.characteristicsTypeGridColumn.VisibleIndex = 1;
            this.characteristicsTypeGridColumn.Width = 68;
            // 
            // characteristicsAddresstGridColumn
            // 
            this.characteristicsAddresstGridColumn.Caption = "Address";
            this.characteristicsAddresstGridColumn.DisplayFormat.FormatString = "x";
            this.characteristicsAddresstGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.characteristicsAddresstGridColumn.FieldName = "Address";
            this.characteristicsAddresstGridColumn.Name = "characteristicsAddresstGridColumn";
            this.characteristicsAddresstGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.characteristicsAddresstGridColumn.Visible = true;
            this.characteristicsAddresstGridColumn.VisibleIndex = 2;
            this.characteristicsAddresstGridColumn.Width = 68;
            // 
            // characteristicDataType
            // 
            this.characteristicDataType.Caption = "Data Type";
            this.characteristicDataType.FieldName = "DataType";
            this.characteristicDataType.Name = "characteristicDataType";
            this.characteristicDataType.Visible = true;
            this.characteristicDataType.VisibleIndex = 11;
            // 
            // characteristicsRecordLayoutGridColumn
            // 
            this.characteristicsRecordLayoutGridColumn.Caption = "Deposit";
            this.characteristicsRecordLayoutGridColumn.FieldName = "Deposit";
            this.characteristicsRecordLayoutGridColumn.Name = "characteristicsRecordLayoutGridColumn";
            this.characteristicsRecordLayoutGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.characteristicsRecordLayoutGridColumn.Visible = true;
            this.characteristicsRecordLayoutGridColumn.VisibleIndex = 3;
            this.characteristicsRecordLayoutGridColumn.Width = 68;
            // 
            // characteristicsMaxDiffGridColumn
            // 
            this.characteristicsMaxDiffGridColumn.Caption = "MaxDiff";
            this.characteristicsMaxDiffGridColumn.FieldName = "MaxDiff";
            this.characteristicsMaxDiffGridColumn.Name = "characteristicsMaxDiffGridColumn";
            this.characteristicsMaxDiffGridColumn.Visible = true;
            this.characteristicsMaxDiffGridColumn.VisibleIndex = 8;
            this.characteristicsMaxDiffGridColumn.Width = 67;
            // 
            // characteristicsConversionGridColumn
            // 
            this.characteristicsConversionGridColumn.Caption = "Conversion";
            this.characteristicsConversionGridColumn.FieldName = "Conversion";
            this.characteristicsConversionGridColumn.Name = "characteristicsConversionGridColumn";
            this.characteristicsConversionGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.characteristicsConversionGridColumn.Visible = true;
            this.characteristicsConversionGridColumn.VisibleIndex = 4;
            this.characteristicsConversionGridColumn.Width = 68;
            // 
            // characteristicsLowerLimitGridColumn
            // 
            this.characteristicsLowerLimitGridColumn.Caption = "LowerLimit";
            this.characteristicsLowerLimitGridColumn.FieldName = "LowerLimit";
            this.characteristicsLowerLimitGridColumn.Name = "characteristicsLowerLimitGridColumn";
            this.characteristicsLowerLimitGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.characteristicsLowerLimitGridColumn.Visible = true;
            this.characteristicsLowerLimitGridColumn.VisibleIndex = 5;
            this.characteristicsLowerLimitGridColumn.Width = 68;
            // 
            // characteristicsUpperLimitGridColumn
            // 
            this.characteristicsUpperLimitGridColumn.Caption = "UpperLimit";
            this.characteristicsUpperLimitGridColumn.FieldName = "UpperLimit";
            this.characteristicsUpperLimitGridColumn.Name = "characteristicsUpperLimitGridColumn";
            this.characteristicsUpperLimitGridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.characteristicsUpperLimitGridColumn.Visible = true;
            this.characteristicsUpperLimitGridColumn.VisibleIndex = 6;
            this.characteristicsUpperLimitGridColumn.Width = 68;
            // 
            // characteristicFormatGridColumn
            // 
            this.characteristicFormatGridColumn.Caption = "Format";
            this.characteristicFormatGridColumn.FieldName = "Format";
            this.characteristicFormatGridColumn.Name = "characteristicFormatGridColumn";
            this.characteristicFormatGridColumn.Visible = true;
            this.characteristicFormatGridColumn.VisibleIndex = 9;
            this.characteristicFormatGridColumn.Width = 88;
            // 
            // characteristicBitmaskGridColumn
            // 
            this.characteristicBitmaskGridColumn.Caption = "BitMask";
            this.characteristicBitmaskGridColumn.DisplayFormat.FormatString = "X";
            this.characteristicBitmaskGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.characteristicBitmaskGridColumn.FieldName = "BitMask";
            this.characteristicBitmaskGridColumn.Name = "characteristicBitmaskGridColumn";
            this.characteristicBitmaskGridColumn.Visible = true;
            this.characteristicBitmaskGridColumn.VisibleIndex = 7;
            this.characteristicBitmaskGridColumn.Width = 61;
            // 
            // characteristicsKeyNameGridColumn
            // 
            this.characteristicsKeyNameGridColumn.Caption = "KeyName";
            this.characteristicsKeyNameGridColumn.FieldName = "KeyName";
            this.characteristicsKeyNameGridColumn.Name = "characteristicsKeyNameGridColumn";
            // 
            // characteristicExtendedLowerLimitGridColumn
            // 
            this.characteristicExtendedLowerLimitGridColumn.Caption = "Extended Lower Limit";
            this.characteristicExtendedLowerLimitGridColumn.FieldName = "ExtendedLowerLimit";
            this.characteristicExtendedLowerLimitGridColumn.Name = "characteristicExtendedLowerLimitGridColumn";
            // 
            // characteristicExtendedUpperLimitGridColumn
            // 
            this.characteristicExtendedUpperLimitGridColumn.Caption = "ExtendedUpperLimit";
            this.characteristicExtendedUpperLimitGridColumn.FieldName = "ExtendedUpperLimit";
            this.characteristicExtendedUpperLimitGridColumn.Name = "characteristicExtendedUpperLimitGridColumn";
            // 
            // characteristicCalibrationAccessColumn
            // 
            this.characteristicCalibrationAccessColumn.Caption = "CalibrationAccess";
            this.characteristicCalibrationAccessColumn.FieldName = "CalibrationAccess";
            this.characteristicCalibrationAccessColumn.Name = "characteristicCalibrationAccessColumn";
            // 
            // characteristicDisplyIdentifierGridColumn
            // 
            this.characteristicDisplyIdentifierGridColumn.Caption = "DisplayIdentifier";
            this.characteristicDisplyIdentifierGridColumn.FieldName = "DisplayIdentifier";
            this.characteristicDisplyIdentifierGridColumn.Name = "characteristicDisplyIdentifierGridColumn";
            // 
            // characteristicInGroupGridColumn
            // 
            this.characteristicInGroupGridColumn.Caption = "In Group";
            this.characteristicInGroupGridColumn.FieldName = "characteristicInGroupGridColumn";
            this.characteristicInGroupGridColumn.Name = "characteristicInGroupGridColumn";
            this.characteristicInGroupGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.characteristicInGroupGridColumn.Visible = true;
            this.characteristicInGroupGridColumn.VisibleIndex = 10;
            // 
            // characteristicManulFlag
            // 
            this.characteristicManulFlag.Caption = "Manual Flag";
            this.characteristicManulFlag.FieldName = "characteristicManulFlag";
            this.characteristicManulFlag.Name = "characteristicManulFlag";
            this.characteristicManulFlag.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // panelCharacteristic
            // 
            this.panelCharacteristic.Controls.Add(this.characteristicCheckEdit);
            this.panelCharacteristic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCharacteristic.Location = new System.Drawing.Point(0, 0);
            this.panelCharacteristic.Name = "panelCharacteristic";
            this.panelCharacteristic.Size = new System.Drawing.Size(717, 21);
            this.panelCharacteristic.TabIndex = 1;
            // 
            // characteristicCheckEdit
            // 
            this.characteristicCheckEdit.Location = new System.Drawing.Point(5, 0);
            this.characteristicCheckEdit.Name = "characteristicCheckEdit";
            this.characteristicCheckEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.characteristicCheckEdit.Properties.Appearance.Options.UseBackColor = true;
            this.characteristicCheckEdit.Properties.Caption = "Show Columns Customization";
            this.characteristicCheckEdit.Size = new System.Drawing.Size(192, 19);
            this.characteristicCheckEdit.TabIndex = 1;
            this.characteristicCheckEdit.CheckStateChanged += new System.EventHandler(this.characteristicCheckEdit_CheckedChanged);
            // 
            // axisptsTabPage
            // 
            this.axisptsTabPage.Controls.Add(this.panelAxisGrid);
            this.axisptsTabPage.Controls.Add(this.panelAxis);
            this.axisptsTabPage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.axisptsTabPage.Name = "axisptsTabPage";
            this.axisptsTabPage.Size = new System.Drawing.Size(717, 534);
            this.axisptsTabPage.Text = "Axis Pts";
            this.axisptsTabPage.Leave += new System.EventHandler(this.measurementsTabPage_Leave);
            // 
            // panelAxisGrid
            // 
            this.panelAxisGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelAxisGrid.Controls.Add(this.axesGridControl);
            this.panelAxisGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAxisGrid.Location = new System.Drawing.Point(0, 21);
            this.panelAxisGrid.Name = "panelAxisGrid";
            this.panelAxisGrid.Size = new System.Drawing.Size(717, 513);
            this.panelAxisGrid.TabIndex = 4;
            // 
            // axesGridControl
            // 
            this.axesGridControl.AllowDrop = true;
            this.axesGridControl.ContextMenuStrip = this.projectGridPopupmenu;
            this.axesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // axesGridControl.EmbeddedNavigator
            // 
            this.axesGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.axesGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.axesGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.axesGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.axesGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.axesGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.axesGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.axesGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.axesGridControl.EmbeddedNavigator.Name = "";
            this.axesGridControl.Location = new System.Drawing.Point(0, 0);
            this.axesGridControl.MainView = this.axesGridView;
            this.axesGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.axesGridControl.Name = "axesGridControl";
            this.axesGridControl.Size = new System.Drawing.Size(717, 513);
            this.axesGridControl.TabIndex = 3;
            this.axesGridControl.UseEmbeddedNavigator = true;
            this.axesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.axesGridView});
            this.axesGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.axesGridControl_DragDrop);
            this.axesGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridControl_DragEnter);
            // 
            // axesGridView
            // 
            this.axesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.axisPointsNameGridColumn,
            this.axisPoitsLongIdentifierGridColumn,
            this.axisPointsAddressGridColumn,
            this.axisPointsInputQuantityGridColumn,
            this.axisPointsRecordLayoutGridColumn,
            this.axisPointsConversionGridColumn,
            this.axisPointsMaxdiffGgridColumn,
            this.axisPointsMaxAxisPointsGridColumn,
            this.axisPointsLowerLimitGridColumn,
            this.axisPointsUpperLimitGridColumn,
            this.axisPointFormatGridColumn,
            this.axisPointsKeyNameGridColumn,
            this.axisPointsExtendedLowerLimitColumn1,
            this.axisPointExtendedUpperGridColumn,
            this.axisPointsDataTypeGridColumn,
            this.axisPointsDisplayIdentifierColumn,
            this.axisPointCalibrationAccessGridColumn,
            this.axisPointsManulFlag});
            this.axesGridView.GridControl = this.axesGridControl;
            this.axesGridView.Name = "axesGridView";
            this.axesGridView.OptionsBehavior.Editable = false;
            this.axesGridView.OptionsMenu.EnableColumnMenu = false;
            this.axesGridView.OptionsMenu.EnableFooterMenu = false;
            this.axesGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.axesGridView.OptionsSelection.MultiSelect = true;
            this.axesGridView.OptionsView.ShowAutoFilterRow = true;
            this.axesGridView.OptionsView.ShowDetailButtons = false;
            this.axesGridView.OptionsView.ShowGroupPanel = false;
            this.axesGridView.ShowCustomizationForm += new System.EventHandler(this.axesGridView_ShowCustomizationForm);
            this.axesGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.axesGridView_CustomUnboundColumnData);
            this.axesGridView.DoubleClick += new System.EventHandler(this.axesGridView_DoubleClick);
            this.axesGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.measurementsGridView_RowCellStyle);
            this.axesGridView.HideCustomizationForm += new System.EventHandler(this.axesGridView_HideCustomizationForm);
            // 
            // axisPointsNameGridColumn
            // 
            this.axisPointsNameGridColumn.Caption = "Name";
            this.axisPointsNameGridColumn.FieldName = "Name";
            this.axisPointsNameGridColumn.Name = "axisPointsNameGridColumn";
            this.axisPointsNameGridColumn.Visible = true;
            this.axisPointsNameGridColumn.VisibleIndex = 0;
            // 
            // axisPoitsLongIdentifierGridColumn
            // 
            this.axisPoitsLongIdentifierGridColumn.Caption = "LongIdentifier";
            this.axisPoitsLongIdentifierGridColumn.FieldName = "LongIdentifier";
            this.axisPoitsLongIdentifierGridColumn.Name = "axisPoitsLongIdentifierGridColumn";
            // 
            // axisPointsAddressGridColumn
            // 
            this.axisPointsAddressGridColumn.Caption = "Address";
            this.axisPointsAddressGridColumn.DisplayFormat.FormatString = "x";
            this.axisPointsAddressGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.axisPointsAddressGridColumn.FieldName = "Address";
            this.axisPointsAddressGridColumn.Name = "axisPointsAddressGridColumn";
            this.axisPointsAddressGridColumn.Visible = true;
            this.axisPointsAddressGridColumn.VisibleIndex = 2;
            // 
            // axisPointsInputQuantityGridColumn
            // 
            this.axisPointsInputQuantityGridColumn.Caption = "InputQuantity";
            this.axisPointsInputQuantityGridColumn.FieldName = "InputQuantity";
            this.axisPointsInputQuantityGridColumn.Name = "axisPointsInputQuantityGridColumn";
            this.axisPointsInputQuantityGridColumn.Visible = true;
            this.axisPointsInputQuantityGridColumn.VisibleIndex = 1;
            // 
            // axisPointsRecordLayoutGridColumn
            // 
            this.axisPointsRecordLayoutGridColumn.Caption = "Deposit";
            this.axisPointsRecordLayoutGridColumn.FieldName = "Deposit";
            this.axisPointsRecordLayoutGridColumn.Name = "axisPointsRecordLayoutGridColumn";
            this.axisPointsRecordLayoutGridColumn.Visible = true;
            this.axisPointsRecordLayoutGridColumn.VisibleIndex = 3;
            // 
            // axisPointsConversionGridColumn
            // 
            this.axisPointsConversionGridColumn.Caption = "Conversion";
            this.axisPointsConversionGridColumn.FieldName = "Conversion";
            this.axisPointsConversionGridColumn.Name = "axisPointsConversionGridColumn";
            this.axisPointsConversionGridColumn.Visible = true;
            this.axisPointsConversionGridColumn.VisibleIndex = 4;
            // 
            // axisPointsMaxdiffGgridColumn
            // 
            this.axisPointsMaxdiffGgridColumn.Caption = "MaxDiff";
            this.axisPointsMaxdiffGgridColumn.FieldName = "MaxDiff";
            this.axisPointsMaxdiffGgridColumn.Name = "axisPointsMaxdiffGgridColumn";
            this.axisPointsMaxdiffGgridColumn.Visible = true;
            this.axisPointsMaxdiffGgridColumn.VisibleIndex = 8;
            // 
            // axisPointsMaxAxisPointsGridColumn
            // 
            this.axisPointsMaxAxisPointsGridColumn.Caption = "MaxAxisPoints";
            this.axisPointsMaxAxisPointsGridColumn.FieldName = "MaxAxisPoints";
            this.axisPointsMaxAxisPointsGridColumn.Name = "axisPointsMaxAxisPointsGridColumn";
            this.axisPointsMaxAxisPointsGridColumn.Visible = true;
            this.axisPointsMaxAxisPointsGridColumn.VisibleIndex = 5;
            // 
            // axisPointsLowerLimitGridColumn
            // 
            this.axisPointsLowerLimitGridColumn.Caption = "LowerLimit";
            this.axisPointsLowerLimitGridColumn.FieldName = "LowerLimit";
            this.axisPointsLowerLimitGridColumn.Name = "axisPointsLowerLimitGridColumn";
            this.axisPointsLowerLimitGridColumn.Visible = true;
            this.axisPointsLowerLimitGridColumn.VisibleIndex = 6;
            // 
            // axisPointsUpperLimitGridColumn
            // 
            this.axisPointsUpperLimitGridColumn.Caption = "UpperLimit";
            this.axisPointsUpperLimitGridColumn.FieldName = "UpperLimit";
            this.axisPointsUpperLimitGridColumn.Name = "axisPointsUpperLimitGridColumn";
            this.axisPointsUpperLimitGridColumn.Visible = true;
            this.axisPointsUpperLimitGridColumn.VisibleIndex = 7;
            // 
            // axisPointFormatGridColumn
            // 
            this.axisPointFormatGridColumn.Caption = "Format";
            this.axisPointFormatGridColumn.FieldName = "Format";
            this.axisPointFormatGridColumn.Name = "axisPointFormatGridColumn";
            this.axisPointFormatGridColumn.Visible = true;
            this.axisPointFormatGridColumn.VisibleIndex = 9;
            // 
            // axisPointsKeyNameGridColumn
            // 
            this.axisPointsKeyNameGridColumn.Caption = "KeyName";
            this.axisPointsKeyNameGridColumn.FieldName = "KeyName";
            this.axisPointsKeyNameGridColumn.Name = "axisPointsKeyNameGridColumn";
            // 
            // axisPointsExtendedLowerLimitColumn1
            // 
            this.axisPointsExtendedLowerLimitColumn1.Caption = "ExtendedLowerLimit";
            this.axisPointsExtendedLowerLimitColumn1.FieldName = "ExtendedLowerLimit";
            this.axisPointsExtendedLowerLimitColumn1.Name = "axisPointsExtendedLowerLimitColumn1";
            // 
            // axisPointExtendedUpperGridColumn
            // 
            this.axisPointExtendedUpperGridColumn.Caption = "ExtendedUpperLimit";
            this.axisPointExtendedUpperGridColumn.FieldName = "ExtendedUpperLimit";
            this.axisPointExtendedUpperGridColumn.Name = "axisPointExtendedUpperGridColumn";
            // 
            // axisPointsDataTypeGridColumn
            // 
            this.axisPointsDataTypeGridColumn.Caption = "DataType";
            this.axisPointsDataTypeGridColumn.FieldName = "DataType";
            this.axisPointsDataTypeGridColumn.Name = "axisPointsDataTypeGridColumn";
            // 
            // axisPointsDisplayIdentifierColumn
            // 
            this.axisPointsDisplayIdentifierColumn.Caption = "DisplayIdentifier";
            this.axisPointsDisplayIdentifierColumn.FieldName = "DisplayIdentifier";
            this.axisPointsDisplayIdentifierColumn.Name = "axisPointsDisplayIdentifierColumn";
            // 
            // axisPointCalibrationAccessGridColumn
            // 
            this.axisPointCalibrationAccessGridColumn.Caption = "CalibrationAccess";
            this.axisPointCalibrationAccessGridColumn.FieldName = "CalibrationAccess";
            this.axisPointCalibrationAccessGridColumn.Name = "axisPointCalibrationAccessGridColumn";
            // 
            // axisPointsManulFlag
            // 
            this.axisPointsManulFlag.Caption = "Manual Flag";
            this.axisPointsManulFlag.FieldName = "axisPointsManulFlag";
            this.axisPointsManulFlag.Name = "axisPointsManulFlag";
            this.axisPointsManulFlag.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // panelAxis
            // 
            this.panelAxis.Controls.Add(this.axisCheckEdit);
            this.panelAxis.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAxis.Location = new System.Drawing.Point(0, 0);
            this.panelAxis.Name = "panelAxis";
            this.panelAxis.Size = new System.Drawing.Size(717, 21);
            this.panelAxis.TabIndex = 3;
            // 
            // axisCheckEdit
            // 
            this.axisCheckEdit.Location = new System.Drawing.Point(5, 0);
            this.axisCheckEdit.Name = "axisCheckEdit";
            this.axisCheckEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.axisCheckEdit.Properties.Appearance.Options.UseBackColor = true;
            this.axisCheckEdit.Properties.Caption = "Show Columns Customization";
            this.axisCheckEdit.Size = new System.Drawing.Size(192, 19);
            this.axisCheckEdit.TabIndex = 0;
            this.axisCheckEdit.CheckedChanged += new System.EventHandler(this.axisCheckEdit_CheckedChanged);
            // 
            // conversionMethodsTabPage
            // 
            this.conversionMethodsTabPage.Controls.Add(this.panelMethodGrid);
            this.conversionMethodsTabPage.Controls.Add(this.panelMethod);
            this.conversionMethodsTabPage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.conversionMethodsTabPage.Name = "conversionMethodsTabPage";
            this.conversionMethodsTabPage.Size = new System.Drawing.Size(717, 534);
            this.conversionMethodsTabPage.Text = "Conversion Methods";
            this.conversionMethodsTabPage.Leave += new System.EventHandler(this.measurementsTabPage_Leave);
            // 
            // panelMethodGrid
            // 
            this.panelMethodGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMethodGrid.Controls.Add(this.conversionMethodsGridControl);
            this.panelMethodGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMethodGrid.Location = new System.Drawing.Point(0, 21);
            this.panelMethodGrid.Name = "panelMethodGrid";
            this.panelMethodGrid.Size = new System.Drawing.Size(717, 513);
            this.panelMethodGrid.TabIndex = 1;
            // 
            // conversionMethodsGridControl
            // 
            this.conversionMethodsGridControl.ContextMenuStrip = this.projectGridPopupmenu;
            this.conversionMethodsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // conversionMethodsGridControl.EmbeddedNavigator
            // 
            this.conversionMethodsGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.conversionMethodsGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.conversionMethodsGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.conversionMethodsGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.conversionMethodsGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.conversionMethodsGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.conversionMethodsGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.conversionMethodsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.conversionMethodsGridControl.EmbeddedNavigator.Name = "";
            gridLevelNode1.RelationName = "Level1";
            this.conversionMethodsGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.conversionMethodsGridControl.Location = new System.Drawing.Point(0, 0);
            this.conversionMethodsGridControl.MainView = this.conversionMethodsGridView;
            this.conversionMethodsGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.conversionMethodsGridControl.Name = "conversionMethodsGridControl";
            this.conversionMethodsGridControl.Size = new System.Drawing.Size(717, 513);
            this.conversionMethodsGridControl.TabIndex = 1;
            this.conversionMethodsGridControl.UseEmbeddedNavigator = true;
            this.conversionMethodsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.conversionMethodsGridView});
            // 
            // conversionMethodsGridView
            // 
            this.conversionMethodsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.conversionMethodsNameGridColumn,
            this.conversionMethodLongIdentifierColumn,
            this.conversionMethodsTypeGridColumn,
            this.conversionMethodsFormatGridColumn,
            this.conversionMethodsUnitGridControl,
            this.conversionMethodFormulagridColumn,
            this.conversionMethodInverseFormulargridColumn,
            this.conversionMethodCoeffsgridColumn,
            this.conversionMethodRefTabColumn});
            this.conversionMethodsGridView.GridControl = this.conversionMethodsGridControl;
            this.conversionMethodsGridView.Name = "conversionMethodsGridView";
            this.conversionMethodsGridView.OptionsBehavior.Editable = false;
            this.conversionMethodsGridView.OptionsMenu.EnableColumnMenu = false;
            this.conversionMethodsGridView.OptionsMenu.EnableFooterMenu = false;
            this.conversionMethodsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.conversionMethodsGridView.OptionsSelection.MultiSelect = true;
            this.conversionMethodsGridView.OptionsView.ShowAutoFilterRow = true;
            this.conversionMethodsGridView.OptionsView.ShowDetailButtons = false;
            this.conversionMethodsGridView.OptionsView.ShowGroupPanel = false;
            this.conversionMethodsGridView.ShowCustomizationForm += new System.EventHandler(this.conversionMethodsGridView_ShowCustomizationForm);
            this.conversionMethodsGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.conversionMethodsGridView_CustomUnboundColumnData);
            this.conversionMethodsGridView.DoubleClick += new System.EventHandler(this.conversionMethodsGridView_DoubleClick);
            this.conversionMethodsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.measurementsGridView_RowCellStyle);
            this.conversionMethodsGridView.HideCustomizationForm += new System.EventHandler(this.conversionMethodsGridView_HideCustomizationForm);
            // 
            // conversionMethodsNameGridColumn
            // 
            this.conversionMethodsNameGridColumn.Caption = "Name";
            this.conversionMethodsNameGridColumn.FieldName = "Name";
            this.conversionMethodsNameGridColumn.Name = "conversionMethodsNameGridColumn";
            this.conversionMethodsNameGridColumn.Visible = true;
            this.conversionMethodsNameGridColumn.VisibleIndex = 0;
            // 
            // conversionMethodLongIdentifierColumn
            // 
            this.conversionMethodLongIdentifierColumn.Caption = "LongIdentifier";
            this.conversionMethodLongIdentifierColumn.FieldName = "LongIdentifier";
            this.conversionMethodLongIdentifierColumn.Name = "conversionMethodLongIdentifierColumn";
            // 
            // conversionMethodsTypeGridColumn
            // 
            this.conversionMethodsTypeGridColumn.Caption = "Type";
            this.conversionMethodsTypeGridColumn.FieldName = "ConversionType";
            this.conversionMethodsTypeGridColumn.Name = "conversionMethodsTypeGridColumn";
            this.conversionMethodsTypeGridColumn.Visible = true;
            this.conversionMethodsTypeGridColumn.VisibleIndex = 1;
            // 
            // conversionMethodsFormatGridColumn
            // 
            this.conversionMethodsFormatGridColumn.Caption = "Format";
            this.conversionMethodsFormatGridColumn.FieldName = "Format";
            this.conversionMethodsFormatGridColumn.Name = "conversionMethodsFormatGridColumn";
            this.conversionMethodsFormatGridColumn.Visible = true;
            this.conversionMethodsFormatGridColumn.VisibleIndex = 2;
            // 
            // conversionMethodsUnitGridControl
            // 
            this.conversionMethodsUnitGridControl.Caption = "Unit";
            this.conversionMethodsUnitGridControl.FieldName = "Unit";
            this.conversionMethodsUnitGridControl.Name = "conversionMethodsUnitGridControl";
            this.conversionMethodsUnitGridControl.Visible = true;
            this.conversionMethodsUnitGridControl.VisibleIndex = 3;
            // 
            // conversionMethodFormulagridColumn
            // 
            this.conversionMethodFormulagridColumn.Caption = "Formula";
            this.conversionMethodFormulagridColumn.FieldName = "Formula";
            this.conversionMethodFormulagridColumn.Name = "conversionMethodFormulagridColumn";
            this.conversionMethodFormulagridColumn.Visible = true;
            this.conversionMethodFormulagridColumn.VisibleIndex = 4;
            // 
            // conversionMethodInverseFormulargridColumn
            // 
            this.conversionMethodInverseFormulargridColumn.Caption = "Inverse Formula";
            this.conversionMethodInverseFormulargridColumn.FieldName = "Formula_Inv";
            this.conversionMethodInverseFormulargridColumn.Name = "conversionMethodInverseFormulargridColumn";
            this.conversionMethodInverseFormulargridColumn.Visible = true;
            this.conversionMethodInverseFormulargridColumn.VisibleIndex = 5;
            // 
            // conversionMethodCoeffsgridColumn
            // 
            this.conversionMethodCoeffsgridColumn.Caption = "Coeffs";
            this.conversionMethodCoeffsgridColumn.FieldName = "Coeffs";
            this.conversionMethodCoeffsgridColumn.Name = "conversionMethodCoeffsgridColumn";
            this.conversionMethodCoeffsgridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.conversionMethodCoeffsgridColumn.Visible = true;
            this.conversionMethodCoeffsgridColumn.VisibleIndex = 6;
            // 
            // conversionMethodRefTabColumn
            // 
            this.conversionMethodRefTabColumn.Caption = "RefTable";
            this.conversionMethodRefTabColumn.FieldName = "ConversionTable";
            this.conversionMethodRefTabColumn.Name = "conversionMethodRefTabColumn";
            this.conversionMethodRefTabColumn.Visible = true;
            this.conversionMethodRefTabColumn.VisibleIndex = 7;
            // 
            // panelMethod
            // 
            this.panelMethod.Controls.Add(this.MethodCheckEdit);
            this.panelMethod.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMethod.Location = new System.Drawing.Point(0, 0);
            this.panelMethod.Name = "panelMethod";
            this.panelMethod.Size = new System.Drawing.Size(717, 21);
            this.panelMethod.TabIndex = 0;
            // 
            // MethodCheckEdit
            // 
            this.MethodCheckEdit.Location = new System.Drawing.Point(5, 0);
            this.MethodCheckEdit.Name = "MethodCheckEdit";
            this.MethodCheckEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.MethodCheckEdit.Properties.Appearance.Options.UseBackColor = true;
            this.MethodCheckEdit.Properties.Caption = "Show Columns Customization";
            this.MethodCheckEdit.Size = new System.Drawing.Size(192, 19);
            this.MethodCheckEdit.TabIndex = 1;
            this.MethodCheckEdit.CheckedChanged += new System.EventHandler(this.MethodCheckEdit_CheckedChanged);
            // 
            // verbalConversionTablesTabPage
            // 
            this.verbalConversionTablesTabPage.Controls.Add(this.panelConversionGrid);
            this.verbalConversionTablesTabPage.Controls.Add(this.panelConversionTable);
            this.verbalConversionTablesTabPage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.verbalConversionTablesTabPage.Name = "verbalConversionTablesTabPage";
            this.verbalConversionTablesTabPage.Size = new System.Drawing.Size(717, 534);
            this.verbalConversionTablesTabPage.Text = "Conversion Tables";
            this.verbalConversionTablesTabPage.Leave += new System.EventHandler(this.measurementsTabPage_Leave);
            // 
            // panelConversionGrid
            // 
            this.panelConversionGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelConversionGrid.Controls.Add(this.verbalConversionTablesGridControl);
            this.panelConversionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConversionGrid.Location = new System.Drawing.Point(0, 21);
            this.panelConversionGrid.Name = "panelConversionGrid";
            this.panelConversionGrid.Size = new System.Drawing.Size(717, 513);
            this.panelConversionGrid.TabIndex = 3;
            // 
            // verbalConversionTablesGridControl
            // 
            this.verbalConversionTablesGridControl.AllowDrop = true;
            this.verbalConversionTablesGridControl.ContextMenuStrip = this.projectGridPopupmenu;
            this.verbalConversionTablesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // verbalConversionTablesGridControl.EmbeddedNavigator
            // 
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.verbalConversionTablesGridControl.EmbeddedNavigator.Name = "";
            this.verbalConversionTablesGridControl.Location = new System.Drawing.Point(0, 0);
            this.verbalConversionTablesGridControl.MainView = this.verbalConversionTablesGridView;
            this.verbalConversionTablesGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.verbalConversionTablesGridControl.Name = "verbalConversionTablesGridControl";
            this.verbalConversionTablesGridControl.Size = new System.Drawing.Size(717, 513);
            this.verbalConversionTablesGridControl.TabIndex = 1;
            this.verbalConversionTablesGridControl.UseEmbeddedNavigator = true;
            this.verbalConversionTablesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.verbalConversionTablesGridView});
            this.verbalConversionTablesGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.verbalConversionTablesGridControl_DragDrop);
            this.verbalConversionTablesGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridControl_DragEnter);
            // 
            // verbalConversionTablesGridView
            // 
            this.verbalConversionTablesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.verbalConversionTableNameColumn,
            this.verbalConversionTableValuesColumn,
            this.verbalConversionTableKeyNameColumn,
            this.verbalTableLongIdentifiergridColumn,
            this.verbalTableNumberValuePairsgridColumn,
            this.verbalTableDefaultValuegridColumn,
            this.verbalConversionTableManulFlag});
            this.verbalConversionTablesGridView.GridControl = this.verbalConversionTablesGridControl;
            this.verbalConversionTablesGridView.Name = "verbalConversionTablesGridView";
            this.verbalConversionTablesGridView.OptionsBehavior.Editable = false;
            this.verbalConversionTablesGridView.OptionsDetail.EnableMasterViewMode = false;
            this.verbalConversionTablesGridView.OptionsMenu.EnableColumnMenu = false;
            this.verbalConversionTablesGridView.OptionsMenu.EnableFooterMenu = false;
            this.verbalConversionTablesGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.verbalConversionTablesGridView.OptionsSelection.MultiSelect = true;
            this.verbalConversionTablesGridView.OptionsView.ShowAutoFilterRow = true;
            this.verbalConversionTablesGridView.OptionsView.ShowDetailButtons = false;
            this.verbalConversionTablesGridView.OptionsView.ShowGroupPanel = false;
            this.verbalConversionTablesGridView.ShowCustomizationForm += new System.EventHandler(this.verbalConversionTablesGridView_ShowCustomizationForm);
            this.verbalConversionTablesGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.verbalConversionTablesGridView_CustomUnboundColumnData);
            this.verbalConversionTablesGridView.DoubleClick += new System.EventHandler(this.verbalConversionTablesGridView_DoubleClick);
            this.verbalConversionTablesGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.measurementsGridView_RowCellStyle);
            this.verbalConversionTablesGridView.HideCustomizationForm += new System.EventHandler(this.verbalConversionTablesGridView_HideCustomizationForm);
            // 
            // verbalConversionTableNameColumn
            // 
            this.verbalConversionTableNameColumn.Caption = "Name";
            this.verbalConversionTableNameColumn.FieldName = "Name";
            this.verbalConversionTableNameColumn.Name = "verbalConversionTableNameColumn";
            this.verbalConversionTableNameColumn.Visible = true;
            this.verbalConversionTableNameColumn.VisibleIndex = 0;
            // 
            // verbalConversionTableValuesColumn
            // 
            this.verbalConversionTableValuesColumn.Caption = "TableValues";
            this.verbalConversionTableValuesColumn.FieldName = "unbound_Values";
            this.verbalConversionTableValuesColumn.Name = "verbalConversionTableValuesColumn";
            this.verbalConversionTableValuesColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.verbalConversionTableValuesColumn.Visible = true;
            this.verbalConversionTableValuesColumn.VisibleIndex = 4;
            // 
            // verbalConversionTableKeyNameColumn
            // 
            this.verbalConversionTableKeyNameColumn.Caption = "EnumType";
            this.verbalConversionTableKeyNameColumn.FieldName = "KeyName";
            this.verbalConversionTableKeyNameColumn.Name = "verbalConversionTableKeyNameColumn";
            this.verbalConversionTableKeyNameColumn.Visible = true;
            this.verbalConversionTableKeyNameColumn.VisibleIndex = 1;
            // 
            // verbalTableLongIdentifiergridColumn
            // 
            this.verbalTableLongIdentifiergridColumn.Caption = "LongIdentifier";
            this.verbalTableLongIdentifiergridColumn.FieldName = "LongIdentifier";
            this.verbalTableLongIdentifiergridColumn.Name = "verbalTableLongIdentifiergridColumn";
            // 
            // verbalTableNumberValuePairsgridColumn
            // 
            this.verbalTableNumberValuePairsgridColumn.Caption = "NumberValuePairs";
            this.verbalTableNumberValuePairsgridColumn.FieldName = "NumberValuePairs";
            this.verbalTableNumberValuePairsgridColumn.Name = "verbalTableNumberValuePairsgridColumn";
            this.verbalTableNumberValuePairsgridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.verbalTableNumberValuePairsgridColumn.Visible = true;
            this.verbalTableNumberValuePairsgridColumn.VisibleIndex = 2;
            // 
            // verbalTableDefaultValuegridColumn
            // 
            this.verbalTableDefaultValuegridColumn.Caption = "DefaultValue";
            this.verbalTableDefaultValuegridColumn.FieldName = "DefaultValue";
            this.verbalTableDefaultValuegridColumn.Name = "verbalTableDefaultValuegridColumn";
            this.verbalTableDefaultValuegridColumn.Visible = true;
            this.verbalTableDefaultValuegridColumn.VisibleIndex = 3;
            // 
            // verbalConversionTableManulFlag
            // 
            this.verbalConversionTableManulFlag.Caption = "Manual Flag";
            this.verbalConversionTableManulFlag.FieldName = "verbalConversionTableManulFlag";
            this.verbalConversionTableManulFlag.Name = "verbalConversionTableManulFlag";
            this.verbalConversionTableManulFlag.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // panelConversionTable
            // 
            this.panelConversionTable.Controls.Add(this.conversionTableCheckEdit);
            this.panelConversionTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConversionTable.Location = new System.Drawing.Point(0, 0);
            this.panelConversionTable.Name = "panelConversionTable";
            this.panelConversionTable.Size = new System.Drawing.Size(717, 21);
            this.panelConversionTable.TabIndex = 2;
            // 
            // conversionTableCheckEdit
            // 
            this.conversionTableCheckEdit.Location = new System.Drawing.Point(5, 0);
            this.conversionTableCheckEdit.Name = "conversionTableCheckEdit";
            this.conversionTableCheckEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.conversionTableCheckEdit.Properties.Appearance.Options.UseBackColor = true;
            this.conversionTableCheckEdit.Properties.Caption = "Show Columns Customization";
            this.conversionTableCheckEdit.Size = new System.Drawing.Size(192, 19);
            this.conversionTableCheckEdit.TabIndex = 0;
            this.conversionTableCheckEdit.CheckedChanged += new System.EventHandler(this.conversionTableCheckEdit_CheckedChanged);
            // 
            // recordLayoutsTabPage
            // 
            this.recordLayoutsTabPage.Controls.Add(this.panelRecordLayoutGrid);
            this.recordLayoutsTabPage.Controls.Add(this.panelRecordLayout);
            this.recordLayoutsTabPage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.recordLayoutsTabPage.Name = "recordLayoutsTabPage";
            this.recordLayoutsTabPage.Size = new System.Drawing.Size(717, 534);
            this.recordLayoutsTabPage.Text = "Record Layouts";
            this.recordLayoutsTabPage.Leave += new System.EventHandler(this.measurementsTabPage_Leave);
            // 
            // panelRecordLayoutGrid
            // 
            this.panelRecordLayoutGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRecordLayoutGrid.Controls.Add(this.recordLayoutsGridControl);
            this.panelRecordLayoutGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRecordLayoutGrid.Location = new System.Drawing.Point(0, 21);
            this.panelRecordLayoutGrid.Name = "panelRecordLayoutGrid";
            this.panelRecordLayoutGrid.Size = new System.Drawing.Size(717, 513);
            this.panelRecordLayoutGrid.TabIndex = 3;
            // 
            // recordLayoutsGridControl
            // 
            this.recordLayoutsGridControl.ContextMenuStrip = this.projectGridPopupmenu;
            this.recordLayoutsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // recordLayoutsGridControl.EmbeddedNavigator
            // 
            this.recordLayoutsGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.recordLayoutsGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.recordLayoutsGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.recordLayoutsGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.recordLayoutsGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.recordLayoutsGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.recordLayoutsGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.recordLayoutsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.recordLayoutsGridControl.EmbeddedNavigator.Name = "";
            this.recordLayoutsGridControl.Location = new System.Drawing.Point(0, 0);
            this.recordLayoutsGridControl.MainView = this.recordLayoutsGridView;
            this.recordLayoutsGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.recordLayoutsGridControl.Name = "recordLayoutsGridControl";
            this.recordLayoutsGridControl.Size = new System.Drawing.Size(717, 513);
            this.recordLayoutsGridControl.TabIndex = 1;
            this.recordLayoutsGridControl.UseEmbeddedNavigator = true;
            this.recordLayoutsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.recordLayoutsGridView});
            this.recordLayoutsGridControl.Click += new System.EventHandler(this.recordLayoutsGridControl_Click);
            // 
            // recordLayoutsGridView
            // 
            this.recordLayoutsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.recordLayoutsNameGridColumn,
            this.recordLayoutsSummaryGridColumn});
            this.recordLayoutsGridView.GridControl = this.recordLayoutsGridControl;
            this.recordLayoutsGridView.Name = "recordLayoutsGridView";
            this.recordLayoutsGridView.OptionsBehavior.Editable = false;
            this.recordLayoutsGridView.OptionsMenu.EnableColumnMenu = false;
            this.recordLayoutsGridView.OptionsMenu.EnableFooterMenu = false;
            this.recordLayoutsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.recordLayoutsGridView.OptionsSelection.MultiSelect = true;
            this.recordLayoutsGridView.OptionsView.ShowAutoFilterRow = true;
            this.recordLayoutsGridView.OptionsView.ShowDetailButtons = false;
            this.recordLayoutsGridView.OptionsView.ShowGroupPanel = false;
            this.recordLayoutsGridView.ShowCustomizationForm += new System.EventHandler(this.recordLayoutsGridView_ShowCustomizationForm);
            this.recordLayoutsGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.recordLayoutsGridView_CustomUnboundColumnData);
            this.recordLayoutsGridView.DoubleClick += new System.EventHandler(this.recordLayoutsGridView_DoubleClick);
            this.recordLayoutsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.measurementsGridView_RowCellStyle);
            this.recordLayoutsGridView.HideCustomizationForm += new System.EventHandler(this.recordLayoutsGridView_HideCustomizationForm);
            // 
            // recordLayoutsNameGridColumn
            // 
            this.recordLayoutsNameGridColumn.Caption = "Name";
            this.recordLayoutsNameGridColumn.FieldName = "Name";
            this.recordLayoutsNameGridColumn.Name = "recordLayoutsNameGridColumn";
            this.recordLayoutsNameGridColumn.Visible = true;
            this.recordLayoutsNameGridColumn.VisibleIndex = 0;
            // 
            // recordLayoutsSummaryGridColumn
            // 
            this.recordLayoutsSummaryGridColumn.Caption = "Summary";
            this.recordLayoutsSummaryGridColumn.FieldName = "unbound_recordLayoutsSummaryGridColumn";
            this.recordLayoutsSummaryGridColumn.Name = "recordLayoutsSummaryGridColumn";
            this.recordLayoutsSummaryGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.recordLayoutsSummaryGridColumn.Visible = true;
            this.recordLayoutsSummaryGridColumn.VisibleIndex = 1;
            // 
            // panelRecordLayout
            // 
            this.panelRecordLayout.Controls.Add(this.recordLayoutCheckEdit);
            this.panelRecordLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRecordLayout.Location = new System.Drawing.Point(0, 0);
            this.panelRecordLayout.Name = "panelRecordLayout";
            this.panelRecordLayout.Size = new System.Drawing.Size(717, 21);
            this.panelRecordLayout.TabIndex = 2;
            // 
            // recordLayoutCheckEdit
            // 
            this.recordLayoutCheckEdit.Location = new System.Drawing.Point(5, 0);
            this.recordLayoutCheckEdit.Name = "recordLayoutCheckEdit";
            this.recordLayoutCheckEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.recordLayoutCheckEdit.Properties.Appearance.Options.UseBackColor = true;
            this.recordLayoutCheckEdit.Properties.Caption = "Show Columns Customization";
            this.recordLayoutCheckEdit.Size = new System.Drawing.Size(192, 19);
            this.recordLayoutCheckEdit.TabIndex = 0;
            this.recordLayoutCheckEdit.CheckedChanged += new System.EventHandler(this.recordLayoutCheckEdit_CheckedChanged);
            // 
            // groupTabPage
            // 
            this.groupTabPage.Controls.Add(this.panelGroupGrid);
            this.groupTabPage.Controls.Add(this.panelGroup);
            this.groupTabPage.Name = "groupTabPage";
            this.groupTabPage.Size = new System.Drawing.Size(717, 534);
            this.groupTabPage.Text = "Groups";
            this.groupTabPage.Leave += new System.EventHandler(this.measurementsTabPage_Leave);
            // 
            // panelGroupGrid
            // 
            this.panelGroupGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGroupGrid.Controls.Add(this.groupGridControl);
            this.panelGroupGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGroupGrid.Location = new System.Drawing.Point(0, 21);
            this.panelGroupGrid.Name = "panelGroupGrid";
            this.panelGroupGrid.Size = new System.Drawing.Size(717, 513);
            this.panelGroupGrid.TabIndex = 3;
            // 
            // groupGridControl
            // 
            this.groupGridControl.ContextMenuStrip = this.projectGridPopupmenu;
            this.groupGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // groupGridControl.EmbeddedNavigator
            // 
            this.groupGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.groupGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.groupGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.groupGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.groupGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.groupGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.groupGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.groupGridControl.EmbeddedNavigator.Name = "";
            this.groupGridControl.Location = new System.Drawing.Point(0, 0);
            this.groupGridControl.MainView = this.groupGridView;
            this.groupGridControl.Name = "groupGridControl";
            this.groupGridControl.Size = new System.Drawing.Size(717, 513);
            this.groupGridControl.TabIndex = 1;
            this.groupGridControl.UseEmbeddedNavigator = true;
            this.groupGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupGridView});
            this.groupGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.characteristicsGridControl_MouseUp);
            this.groupGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupGridControl_MouseMove);
            this.groupGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.characteristicsGridControl_MouseDown);
            // 
            // groupGridView
            // 
            this.groupGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.groupLongIdentifierColumn,
            this.rootColumn,
            this.refMeasurmentColumn,
            this.refCharacteristicColumn,
            this.subGroupColumn,
            this.refFunctionListColumn,
            this.groupInGroupGridColumn});
            this.groupGridView.GridControl = this.groupGridControl;
            this.groupGridView.Name = "groupGridView";
            this.groupGridView.OptionsBehavior.Editable = false;
            this.groupGridView.OptionsMenu.EnableColumnMenu = false;
            this.groupGridView.OptionsMenu.EnableFooterMenu = false;
            this.groupGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.groupGridView.OptionsSelection.MultiSelect = true;
            this.groupGridView.OptionsView.ShowAutoFilterRow = true;
            this.groupGridView.OptionsView.ShowDetailButtons = false;
            this.groupGridView.OptionsView.ShowGroupPanel = false;
            this.groupGridView.ShowCustomizationForm += new System.EventHandler(this.groupGridView_ShowCustomizationForm);
            this.groupGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.groupGridView_CustomUnboundColumnData);
            this.groupGridView.DoubleClick += new System.EventHandler(this.groupGridView_DoubleClick);
            this.groupGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.measurementsGridView_RowCellStyle);
            this.groupGridView.HideCustomizationForm += new System.EventHandler(this.groupGridView_HideCustomizationForm);
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = "Name";
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 45;
            // 
            // groupLongIdentifierColumn
            // 
            this.groupLongIdentifierColumn.Caption = "LongIdentifier";
            this.groupLongIdentifierColumn.FieldName = "LongIdentifier";
            this.groupLongIdentifierColumn.Name = "groupLongIdentifierColumn";
            this.groupLongIdentifierColumn.Visible = true;
            this.groupLongIdentifierColumn.VisibleIndex = 5;
            // 
            // rootColumn
            // 
            this.rootColumn.Caption = "Root";
            this.rootColumn.FieldName = "rootColumn";
            this.rootColumn.Name = "rootColumn";
            this.rootColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.rootColumn.Visible = true;
            this.rootColumn.VisibleIndex = 1;
            this.rootColumn.Width = 33;
            // 
            // refMeasurmentColumn
            // 
            this.refMeasurmentColumn.Caption = "Reference Measurements";
            this.refMeasurmentColumn.FieldName = "refMeasurmentColumn";
            this.refMeasurmentColumn.Name = "refMeasurmentColumn";
            this.refMeasurmentColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.refMeasurmentColumn.Visible = true;
            this.refMeasurmentColumn.VisibleIndex = 2;
            this.refMeasurmentColumn.Width = 104;
            // 
            // refCharacteristicColumn
            // 
            this.refCharacteristicColumn.Caption = "Reference Characteristics";
            this.refCharacteristicColumn.FieldName = "refCharacteristicColumn";
            this.refCharacteristicColumn.Name = "refCharacteristicColumn";
            this.refCharacteristicColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.refCharacteristicColumn.Visible = true;
            this.refCharacteristicColumn.VisibleIndex = 3;
            this.refCharacteristicColumn.Width = 87;
            // 
            // subGroupColumn
            // 
            this.subGroupColumn.Caption = "Sub group";
            this.subGroupColumn.FieldName = "subGroupColumn";
            this.subGroupColumn.Name = "subGroupColumn";
            this.subGroupColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.subGroupColumn.Visible = true;
            this.subGroupColumn.VisibleIndex = 4;
            this.subGroupColumn.Width = 53;
            // 
            // refFunctionListColumn
            // 
            this.refFunctionListColumn.Caption = "Function List";
            this.refFunctionListColumn.FieldName = "RefFunctionLists";
            this.refFunctionListColumn.Name = "refFunctionListColumn";
            this.refFunctionListColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // groupInGroupGridColumn
            // 
            this.groupInGroupGridColumn.Caption = "In Group";
            this.groupInGroupGridColumn.FieldName = "groupInGroupGridColumn";
            this.groupInGroupGridColumn.Name = "groupInGroupGridColumn";
            this.groupInGroupGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.groupInGroupGridColumn.Visible = true;
            this.groupInGroupGridColumn.VisibleIndex = 6;
            // 
            // panelGroup
            // 
            this.panelGroup.Controls.Add(this.groupCheckEdit);
            this.panelGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup.Location = new System.Drawing.Point(0, 0);
            this.panelGroup.Name = "panelGroup";
            this.panelGroup.Size = new System.Drawing.Size(717, 21);
            this.panelGroup.TabIndex = 2;
            // 
            // groupCheckEdit
            // 
            this.groupCheckEdit.Location = new System.Drawing.Point(5, 0);
            this.groupCheckEdit.Name = "groupCheckEdit";
            this.groupCheckEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupCheckEdit.Properties.Appearance.Options.UseBackColor = true;
            this.groupCheckEdit.Properties.Caption = "Show Columns Customization";
            this.groupCheckEdit.Size = new System.Drawing.Size(192, 19);
            this.groupCheckEdit.TabIndex = 0;
            this.groupCheckEdit.CheckedChanged += new System.EventHandler(this.groupCheckEdit_CheckedChanged);
            // 
            // ProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 566);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.symbolSourcePanel);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ProjectForm";
            this.Text = "ProjectForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.ProjectForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.enumAssociationPanel.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.enumGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            this.enumBottomPanel.ResumeLayout(false);
            this.groupDockPanel.ResumeLayout(false);
            this.controlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subgroupTabControl)).EndInit();
            this.subgroupTabControl.ResumeLayout(false);
            this.refMeasurementTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.refMeasurementGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRefMeasurementGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.refCharacteristicTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.refCharacteristicsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRefCharacteristicGridView)).EndInit();
            this.subGroupTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subGroupGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSubgroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDescriptionMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRootCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.symbolSourcePanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.symbolSourceTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imaginNodeCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterEditPanel)).EndInit();
            this.filterEditPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterEditBox.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nocaseCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLabelPanel)).EndInit();
            this.filterLabelPanel.ResumeLayout(false);
            this.filterLabelPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.measurementsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementGrid)).EndInit();
            this.panelMeasurementGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.measurementsGridControl)).EndInit();
            this.projectGridPopupmenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.measurementsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurement)).EndInit();
            this.panelMeasurement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.measurementCheckEdit.Properties)).EndInit();
            this.characteristicsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCharacteristicGrid)).EndInit();
            this.panelCharacteristicGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.characteristicsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.characteristicsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCharacteristic)).EndInit();
            this.panelCharacteristic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.characteristicCheckEdit.Properties)).EndInit();
            this.axisptsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelAxisGrid)).EndInit();
            this.panelAxisGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAxis)).EndInit();
            this.panelAxis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axisCheckEdit.Properties)).EndInit();
            this.conversionMethodsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMethodGrid)).EndInit();
            this.panelMethodGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.conversionMethodsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conversionMethodsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMethod)).EndInit();
            this.panelMethod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MethodCheckEdit.Properties)).EndInit();
            this.verbalConversionTablesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelConversionGrid)).EndInit();
            this.panelConversionGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.verbalConversionTablesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verbalConversionTablesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConversionTable)).EndInit();
            this.panelConversionTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.conversionTableCheckEdit.Properties)).EndInit();
            this.recordLayoutsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelRecordLayoutGrid)).EndInit();
            this.panelRecordLayoutGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recordLayoutsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordLayoutsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecordLayout)).EndInit();
            this.panelRecordLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recordLayoutCheckEdit.Properties)).EndInit();
            this.groupTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGroupGrid)).EndInit();
            this.panelGroupGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGroup)).EndInit();
            this.panelGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
