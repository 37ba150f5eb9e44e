namespace ASAP2Generator
{
    partial class MainForm
    {
        private DevExpress.XtraBars.BarButtonItem loadCOFFButtonItem;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage homeRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.BarButtonItem newBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem openBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem saveBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem saveAsBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileRibbonPageGroup;
        private DevExpress.Utils.ImageCollection ribbonSmallImageCollection;
        private DevExpress.Utils.ImageCollection ribbonLargeImageCollection;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup editRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem copyBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem pasteBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem deleteBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem selectAllBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem editBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem loadBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup symbolsRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup asap2RibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem generateBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem optionsBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exitBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup exitRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem helpBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem aboutBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup helpRibbonPageGroup;
        private DevExpress.XtraBars.BarEditItem progressBarEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBar;
        private System.ComponentModel.BackgroundWorker loadSymbolsBackgroundWorker;
        private System.Windows.Forms.Timer updateProgressTimer;
        private System.Windows.Forms.Timer updateRibbonTimer;
        private DevExpress.XtraBars.BarButtonItem createBarButtonItem;
        private DevExpress.XtraBars.Docking.DockPanel messagesPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraGrid.GridControl messagesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView messagesGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn messageSeverityGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn messageTextGridColumn;
        private DevExpress.Utils.ImageCollection userMessagesImageCollection;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraBars.BarButtonItem associationButtonItem;
        private DevExpress.XtraBars.BarButtonItem projectBuilderButton;
        private DevExpress.XtraBars.BarButtonItem importBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem loadIEEE695ButtonItem;
        private DevExpress.XtraBars.BarButtonItem loadELFButtonItem;
        private DevExpress.XtraBars.PopupMenu loadFileTypePopMenu;
        private DevExpress.XtraBars.BarButtonItem loadKeil166ButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn messageObject;
        private DevExpress.XtraBars.BarButtonItem loadOMF166barButtonItem;
        private DevExpress.XtraBars.BarButtonItem recentPrjBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem recentFilesbarButtonItem;
        private DevExpress.XtraBars.PopupMenu recentProjectPopupMenu;
        private DevExpress.XtraBars.PopupMenu recentMapfilesPopmenu;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.XtraBars.BarButtonItem Max;
        private string initialPrjPath;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.newBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.openBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveAsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.recentPrjBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.recentProjectPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.exitBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.ribbonSmallImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.copyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.editBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadFileTypePopMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.loadIEEE695ButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadELFButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadKeil166ButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadOMF166barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.generateBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.optionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.helpBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.aboutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.progressBarEdit = new DevExpress.XtraBars.BarEditItem();
            this.progressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.createBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.associationButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.projectBuilderButton = new DevExpress.XtraBars.BarButtonItem();
            this.importBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.recentFilesbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.recentMapfilesPopmenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.Max = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonLargeImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.homeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.fileRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.symbolsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.asap2RibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.editRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.helpRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.exitRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.messagesPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.messagesGridControl = new DevExpress.XtraGrid.GridControl();
            this.messagesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.messageTextGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.messageSeverityGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.userMessagesImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.messageObject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.loadSymbolsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.updateProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.updateRibbonTimer = new System.Windows.Forms.Timer(this.components);
            this.loadCOFFButtonItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentProjectPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadFileTypePopMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentMapfilesPopmenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonLargeImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.messagesPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.messagesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messagesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userMessagesImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu;
            this.ribbon.ApplicationButtonKeyTip = "";
            this.ribbon.ApplicationCaption = "ASAP2 Editor";
            this.ribbon.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbon.ApplicationIcon")));
            this.ribbon.Controller = this.barAndDockingController;
            this.ribbon.Images = this.ribbonSmallImageCollection;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.newBarButtonItem,
            this.openBarButtonItem,
            this.saveBarButtonItem,
            this.saveAsBarButtonItem,
            this.copyBarButtonItem,
            this.pasteBarButtonItem,
            this.deleteBarButtonItem,
            this.selectAllBarButtonItem,
            this.editBarButtonItem,
            this.loadBarButtonItem,
            this.generateBarButtonItem,
            this.optionsBarButtonItem,
            this.exitBarButtonItem,
            this.helpBarButtonItem,
            this.aboutBarButtonItem,
            this.progressBarEdit,
            this.createBarButtonItem,
            this.associationButtonItem,
            this.projectBuilderButton,
            this.importBarButtonItem,
            this.loadIEEE695ButtonItem,
            this.loadELFButtonItem,
            this.loadCOFFButtonItem,
            this.loadKeil166ButtonItem,
            this.loadOMF166barButtonItem,
            this.recentPrjBarButtonItem,
            this.recentFilesbarButtonItem,
            this.Max});
            this.ribbon.LargeImages = this.ribbonLargeImageCollection;
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ribbon.MaxItemId = 42;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressBar});
            this.ribbon.SelectedPage = this.homeRibbonPage;
            this.ribbon.Size = new System.Drawing.Size(940, 147);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.ApplicationButtonDoubleClick += new System.EventHandler(this.ribbon_ApplicationButtonDoubleClick);
            // 
            // applicationMenu
            // 
            this.applicationMenu.BottomPaneControlContainer = null;
            this.applicationMenu.ItemLinks.Add(this.newBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.openBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.saveBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.saveAsBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.recentPrjBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.exitBarButtonItem, true);
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbon;
            this.applicationMenu.RightPaneControlContainer = null;
            this.applicationMenu.RightPaneWidth = 240;
            // 
            // newBarButtonItem
            // 
            this.newBarButtonItem.Caption = "New";
            this.newBarButtonItem.Hint = "Create a new project.";
            this.newBarButtonItem.Id = 0;
            this.newBarButtonItem.ImageIndex = 0;
            this.newBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control));
            this.newBarButtonItem.LargeImageIndex = 0;
            this.newBarButtonItem.Name = "newBarButtonItem";
            this.newBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newBarButtonItem_ItemClick);
            // 
            // saveBarButtonItem
            // 
            this.saveBarButtonItem.Caption = "Save";
            this.saveBarButtonItem.Hint = "Save the project file.";
            this.saveBarButtonItem.Id = 4;
            this.saveBarButtonItem.ImageIndex = 2;
            this.saveBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
            this.saveBarButtonItem.LargeImageIndex = 2;
            this.saveBarButtonItem.Name = "saveBarButtonItem";
            this.saveBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveBarButtonItem_ItemClick);
            // 
            // openBarButtonItem
            // 
            this.openBarButtonItem.Caption = "Open";
            this.openBarButtonItem.Hint = "Open an existing project file.";
            this.openBarButtonItem.Id = 3;
            this.openBarButtonItem.ImageIndex = 1;
            this.openBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control));
            this.openBarButtonItem.LargeImageIndex = 1;
            this.openBarButtonItem.Name = "openBarButtonItem";
            this.openBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openBarButtonItem_ItemClick);
            // 
            // saveAsBarButtonItem
            // 
            this.saveAsBarButtonItem.Caption = "Save As";
            this.saveAsBarButtonItem.Hint = "Save the project using another file name.";
            this.saveAsBarButtonItem.Id = 5;
            this.saveAsBarButtonItem.ImageIndex = 3;
            this.saveAsBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.saveAsBarButtonItem.LargeImageIndex = 3;
            this.saveAsBarButtonItem.Name = "saveAsBarButtonItem";
            this.saveAsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAsBarButtonItem_ItemClick);
            // 
            // recentPrjBarButtonItem
            // 
            this.recentPrjBarButtonItem.ActAsDropDown = true;
            this.recentPrjBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.recentPrjBarButtonItem.Caption = "Recent Projects";
            this.recentPrjBarButtonItem.DropDownControl = this.recentProjectPopupMenu;
            this.recentPrjBarButtonItem.Id = 38;
            this.recentPrjBarButtonItem.ImageIndex = 3;
            this.recentPrjBarButtonItem.LargeImageIndex = 20;
            this.recentPrjBarButtonItem.Name = "recentPrjBarButtonItem";
            // 
            // recentProjectPopupMenu
            // 
            this.recentProjectPopupMenu.Name = "recentProjectPopupMenu";
            this.recentProjectPopupMenu.Ribbon = this.ribbon;
            // 
            // exitBarButtonItem
            // 
            this.exitBarButtonItem.Caption = "Exit";
            this.exitBarButtonItem.Hint = "Exit this application.";
            this.exitBarButtonItem.Id = 15;
            this.exitBarButtonItem.ImageIndex = 11;
            this.exitBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control));
            this.exitBarButtonItem.LargeImageIndex = 11;
            this.exitBarButtonItem.Name = "exitBarButtonItem";
            this.exitBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exitBarButtonItem_ItemClick);
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // ribbonSmallImageCollection
            // 
            this.ribbonSmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonSmallImageCollection.ImageStream")));
            // 
            // copyBarButtonItem
            // 
            this.copyBarButtonItem.Caption = "Copy";
            this.copyBarButtonItem.Hint = "Copy the selected items to the clipboard.";
            this.copyBarButtonItem.Id = 7;
            this.copyBarButtonItem.ImageIndex = 5;
            this.copyBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control));
            this.copyBarButtonItem.LargeImageIndex = 5;
            this.copyBarButtonItem.Name = "copyBarButtonItem";
            this.copyBarButtonItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.copyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyBarButtonItem_ItemClick);
            // 
            // pasteBarButtonItem
            // 
            this.pasteBarButtonItem.Caption = "Paste";
            this.pasteBarButtonItem.Hint = "Paste items from the clipboard.";
            this.pasteBarButtonItem.Id = 8;
            this.pasteBarButtonItem.ImageIndex = 6;
            this.pasteBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control));
            this.pasteBarButtonItem.LargeImageIndex = 6;
            this.pasteBarButtonItem.Name = "pasteBarButtonItem";
            this.pasteBarButtonItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.pasteBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pasteBarButtonItem_ItemClick);
            // 
            // deleteBarButtonItem
            // 
            this.deleteBarButtonItem.Caption = "Delete";
            this.deleteBarButtonItem.Hint = "Delete the selected items.";
            this.deleteBarButtonItem.Id = 9;
            this.deleteBarButtonItem.ImageIndex = 14;
            this.deleteBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.deleteBarButtonItem.LargeImageIndex = 14;
            this.deleteBarButtonItem.Name = "deleteBarButtonItem";
            this.deleteBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteBarButtonItem_ItemClick);
            // 
            // selectAllBarButtonItem
            // 
            this.selectAllBarButtonItem.Caption = "Select All";
            this.selectAllBarButtonItem.Hint = "Select all the items.";
            this.selectAllBarButtonItem.Id = 10;
            this.selectAllBarButtonItem.ImageIndex = 15;
            this.selectAllBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control));
            this.selectAllBarButtonItem.LargeImageIndex = 15;
            this.selectAllBarButtonItem.Name = "selectAllBarButtonItem";
            this.selectAllBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectAllBarButtonItem_ItemClick);
            // 
            // editBarButtonItem
            // 
            this.editBarButtonItem.Caption = "Edit";
            this.editBarButtonItem.Hint = "Edit the selected items.";
            this.editBarButtonItem.Id = 11;
            this.editBarButtonItem.ImageIndex = 16;
            this.editBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control));
            this.editBarButtonItem.LargeImageIndex = 16;
            this.editBarButtonItem.Name = "editBarButtonItem";
            this.editBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editBarButtonItem_ItemClick);
            // 
            // loadBarButtonItem
            // 
            this.loadBarButtonItem.ActAsDropDown = true;
            this.loadBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.loadBarButtonItem.Caption = "Load";
            this.loadBarButtonItem.DropDownControl = this.loadFileTypePopMenu;
            this.loadBarButtonItem.Hint = "Load symbols from a map file.";
            this.loadBarButtonItem.Id = 12;
            this.loadBarButtonItem.ImageIndex = 8;
            this.loadBarButtonItem.LargeImageIndex = 8;
            this.loadBarButtonItem.Name = "loadBarButtonItem";
            // 
            // loadFileTypePopMenu
            // 
            this.loadFileTypePopMenu.ItemLinks.Add(this.loadIEEE695ButtonItem);
            this.loadFileTypePopMenu.ItemLinks.Add(this.loadELFButtonItem);
            this.loadFileTypePopMenu.ItemLinks.Add(this.loadCOFFButtonItem);
            this.loadFileTypePopMenu.ItemLinks.Add(this.loadKeil166ButtonItem);
            this.loadFileTypePopMenu.ItemLinks.Add(this.loadOMF166barButtonItem);
            this.loadFileTypePopMenu.Name = "loadFileTypePopMenu";
            this.loadFileTypePopMenu.Ribbon = this.ribbon;
            // 
            // loadIEEE695ButtonItem
            // 
            this.loadIEEE695ButtonItem.Caption = "IEEE-695";
            this.loadIEEE695ButtonItem.Id = 32;
            this.loadIEEE695ButtonItem.ImageIndex = 17;
            this.loadIEEE695ButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.loadIEEE695ButtonItem.Name = "loadIEEE695ButtonItem";
            this.loadIEEE695ButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadIEEE695ButtonItem_ItemClick);
            // 
            // loadELFButtonItem
            // 
            this.loadELFButtonItem.Caption = "ELF/DWARF";
            this.loadELFButtonItem.Id = 33;
            this.loadELFButtonItem.ImageIndex = 17;
            this.loadELFButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.loadELFButtonItem.Name = "loadELFButtonItem";
            this.loadELFButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadELFButtonItem_ItemClick);
            // 
            // loadCOFFButtonItem
            // 
            this.loadCOFFButtonItem.Caption = "TI COFF/DWARF";
            this.loadCOFFButtonItem.Id = 34;
            this.loadCOFFButtonItem.ImageIndex = 17;
            this.loadCOFFButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.loadCOFFButtonItem.Name = "loadCOFFButtonItem";
            this.loadCOFFButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadCOFFButtonItem_ItemClick);
            // 
            // loadKeil166ButtonItem
            // 
            this.loadKeil166ButtonItem.Caption = "KEIL 166";
            this.loadKeil166ButtonItem.Id = 35;
            this.loadKeil166ButtonItem.ImageIndex = 17;
            this.loadKeil166ButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.loadKeil166ButtonItem.Name = "loadKeil166ButtonItem";
            this.loadKeil166ButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadKeil166ButtonItem_ItemClick);
            // 
            // loadOMF166barButtonItem
            // 
            this.loadOMF166barButtonItem.Caption = "OMF 166";
            this.loadOMF166barButtonItem.Id = 37;
            this.loadOMF166barButtonItem.ImageIndex = 17;
            this.loadOMF166barButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.loadOMF166barButtonItem.Name = "loadOMF166barButtonItem";
            this.loadOMF166barButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadOMF166barButtonItem_ItemClick);
            // 
            // generateBarButtonItem
            // 
            this.generateBarButtonItem.Caption = "Generate";
            this.generateBarButtonItem.Hint = "Generate an ASAP2 file using the current settings.";
            this.generateBarButtonItem.Id = 13;
            this.generateBarButtonItem.ImageIndex = 9;
            this.generateBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control));
            this.generateBarButtonItem.LargeImageIndex = 9;
            this.generateBarButtonItem.Name = "generateBarButtonItem";
            this.generateBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.generateBarButtonItem_ItemClick);
            // 
            // optionsBarButtonItem
            // 
            this.optionsBarButtonItem.Caption = "Project Settings";
            this.optionsBarButtonItem.Hint = "Edit the ASAP2 generation options.";
            this.optionsBarButtonItem.Id = 14;
            this.optionsBarButtonItem.ImageIndex = 10;
            this.optionsBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control));
            this.optionsBarButtonItem.LargeImageIndex = 17;
            this.optionsBarButtonItem.Name = "optionsBarButtonItem";
            this.optionsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.optionsBarButtonItem_ItemClick);
            // 
            // helpBarButtonItem
            // 
            this.helpBarButtonItem.Caption = "Help";
            this.helpBarButtonItem.Hint = "Open the online help for this program.";
            this.helpBarButtonItem.Id = 17;
            this.helpBarButtonItem.ImageIndex = 12;
            this.helpBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.helpBarButtonItem.LargeImageIndex = 12;
            this.helpBarButtonItem.Name = "helpBarButtonItem";
            this.helpBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.helpBarButtonItem_ItemClick);
            // 
            // aboutBarButtonItem
            // 
            this.aboutBarButtonItem.Caption = "About";
            this.aboutBarButtonItem.Hint = "Show the version of this program.";
            this.aboutBarButtonItem.Id = 41;
            this.aboutBarButtonItem.Name = "aboutBarButtonItem";
            this.aboutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.aboutBarButtonItem_ItemClick);
            // 
            // progressBarEdit
            // 
            this.progressBarEdit.Edit = this.progressBar;
            this.progressBarEdit.Id = 24;
            this.progressBarEdit.Name = "progressBarEdit";
            this.progressBarEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.progressBarEdit.Width = 100;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            // 
            // createBarButtonItem
            // 
            this.createBarButtonItem.Caption = "Create";
            this.createBarButtonItem.Hint = "Create a new item.";
            this.createBarButtonItem.Id = 26;
            this.createBarButtonItem.ImageIndex = 13;
            this.createBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.createBarButtonItem.LargeImageIndex = 13;
            this.createBarButtonItem.Name = "createBarButtonItem";
            this.createBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.createBarButtonItem_ItemClick);
            // 
            // associationButtonItem
            // 
            this.associationButtonItem.Caption = "Enum  Association";
            this.associationButtonItem.Hint = "Association between array and enumeration";
            this.associationButtonItem.Id = 27;
            this.associationButtonItem.ImageIndex = 16;
            this.associationButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control));
            this.associationButtonItem.LargeImageIndex = 18;
            this.associationButtonItem.Name = "associationButtonItem";
            this.associationButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.associationButtonItem_ItemClick);
            // 
            // projectBuilderButton
            // 
            this.projectBuilderButton.Caption = "Build All";
            this.projectBuilderButton.Hint = "Build all the current project";
            this.projectBuilderButton.Id = 29;
            this.projectBuilderButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control));
            this.projectBuilderButton.LargeImageIndex = 10;
            this.projectBuilderButton.Name = "projectBuilderButton";
            this.projectBuilderButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.projectBuilderButton_ItemClick);
            // 
            // importBarButtonItem
            // 
            this.importBarButtonItem.Caption = "Import";
            this.importBarButtonItem.Hint = "Import an a2l file to the current project";
            this.importBarButtonItem.Id = 31;
            this.importBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control));
            this.importBarButtonItem.LargeImageIndex = 19;
            this.importBarButtonItem.Name = "importBarButtonItem";
            this.importBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importBarButtonItem_ItemClick);
            // 
            // recentFilesbarButtonItem
            // 
            this.recentFilesbarButtonItem.ActAsDropDown = true;
            this.recentFilesbarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.recentFilesbarButtonItem.Caption = "Recent Files";
            this.recentFilesbarButtonItem.DropDownControl = this.recentMapfilesPopmenu;
            this.recentFilesbarButtonItem.Id = 39;
            this.recentFilesbarButtonItem.LargeImageIndex = 23;
            this.recentFilesbarButtonItem.Name = "recentFilesbarButtonItem";
            // 
            // recentMapfilesPopmenu
            // 
            this.recentMapfilesPopmenu.Name = "recentMapfilesPopmenu";
            this.recentMapfilesPopmenu.Ribbon = this.ribbon;
            // 
            // Max
            // 
            this.Max.Caption = "Maximize";
            this.Max.Id = 40;
            this.Max.Name = "Max";
            // 
            // ribbonLargeImageCollection
            // 
            this.ribbonLargeImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.ribbonLargeImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonLargeImageCollection.ImageStream")));
            // 
            // homeRibbonPage
            // 
            this.homeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.fileRibbonPageGroup,
            this.symbolsRibbonPageGroup,
            this.asap2RibbonPageGroup,
            this.editRibbonPageGroup,
            this.helpRibbonPageGroup,
            this.exitRibbonPageGroup});
            this.homeRibbonPage.KeyTip = "";
            this.homeRibbonPage.Name = "homeRibbonPage";
            this.homeRibbonPage.Text = "Home";
            // 
            // fileRibbonPageGroup
            // 
            this.fileRibbonPageGroup.AllowTextClipping = false;
            this.fileRibbonPageGroup.ItemLinks.Add(this.newBarButtonItem);
            this.fileRibbonPageGroup.ItemLinks.Add(this.openBarButtonItem);
            this.fileRibbonPageGroup.ItemLinks.Add(this.saveBarButtonItem);
            this.fileRibbonPageGroup.ItemLinks.Add(this.saveAsBarButtonItem);
            this.fileRibbonPageGroup.ItemLinks.Add(this.recentPrjBarButtonItem);
            this.fileRibbonPageGroup.KeyTip = "";
            this.fileRibbonPageGroup.Name = "fileRibbonPageGroup";
            this.fileRibbonPageGroup.ShowCaptionButton = false;
            this.fileRibbonPageGroup.Text = "Project File";
            // 
            // symbolsRibbonPageGroup
            // 
            this.symbolsRibbonPageGroup.AllowTextClipping = false;
            this.symbolsRibbonPageGroup.ItemLinks.Add(this.loadBarButtonItem);
            this.symbolsRibbonPageGroup.ItemLinks.Add(this.recentFilesbarButtonItem);
            this.symbolsRibbonPageGroup.ItemLinks.Add(this.associationButtonItem);
            this.symbolsRibbonPageGroup.KeyTip = "";
            this.symbolsRibbonPageGroup.Name = "symbolsRibbonPageGroup";
            this.symbolsRibbonPageGroup.ShowCaptionButton = false;
            this.symbolsRibbonPageGroup.Text = "Symbols";
            // 
            // asap2RibbonPageGroup
            // 
            this.asap2RibbonPageGroup.AllowTextClipping = false;
            this.asap2RibbonPageGroup.ItemLinks.Add(this.optionsBarButtonItem);
            this.asap2RibbonPageGroup.ItemLinks.Add(this.projectBuilderButton);
            this.asap2RibbonPageGroup.ItemLinks.Add(this.generateBarButtonItem);
            this.asap2RibbonPageGroup.ItemLinks.Add(this.importBarButtonItem);
            this.asap2RibbonPageGroup.KeyTip = "";
            this.asap2RibbonPageGroup.Name = "asap2RibbonPageGroup";
            this.asap2RibbonPageGroup.ShowCaptionButton = false;
            this.asap2RibbonPageGroup.Text = "ASAP2";
            // 
            // editRibbonPageGroup
            // 
            this.editRibbonPageGroup.AllowTextClipping = false;
            this.editRibbonPageGroup.ItemLinks.Add(this.createBarButtonItem);
            this.editRibbonPageGroup.ItemLinks.Add(this.editBarButtonItem);
            this.editRibbonPageGroup.ItemLinks.Add(this.deleteBarButtonItem);
            this.editRibbonPageGroup.ItemLinks.Add(this.selectAllBarButtonItem);
            this.editRibbonPageGroup.ItemLinks.Add(this.copyBarButtonItem);
            this.editRibbonPageGroup.ItemLinks.Add(this.pasteBarButtonItem);
            this.editRibbonPageGroup.KeyTip = "";
            this.editRibbonPageGroup.Name = "editRibbonPageGroup";
            this.editRibbonPageGroup.ShowCaptionButton = false;
            this.editRibbonPageGroup.Text = "Edit";
            // 
            // helpRibbonPageGroup
            // 
            this.helpRibbonPageGroup.AllowTextClipping = false;
            this.helpRibbonPageGroup.ItemLinks.Add(this.helpBarButtonItem);
            this.helpRibbonPageGroup.ItemLinks.Add(this.aboutBarButtonItem);
            this.helpRibbonPageGroup.KeyTip = "";
            this.helpRibbonPageGroup.Name = "helpRibbonPageGroup";
            this.helpRibbonPageGroup.ShowCaptionButton = false;
            this.helpRibbonPageGroup.Text = "Help";
            // 
            // exitRibbonPageGroup
            // 
            this.exitRibbonPageGroup.AllowTextClipping = false;
            this.exitRibbonPageGroup.ItemLinks.Add(this.exitBarButtonItem);
            this.exitRibbonPageGroup.KeyTip = "";
            this.exitRibbonPageGroup.Name = "exitRibbonPageGroup";
            this.exitRibbonPageGroup.ShowCaptionButton = false;
            this.exitRibbonPageGroup.Text = "Exit";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.progressBarEdit);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 573);
            this.ribbonStatusBar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(940, 26);
            // 
            // dockManager
            // 
            this.dockManager.Controller = this.barAndDockingController;
            this.dockManager.Form = this;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.messagesPanel});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // messagesPanel
            // 
            this.messagesPanel.Controls.Add(this.dockPanel1_Container);
            this.messagesPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.messagesPanel.ID = new System.Guid("dab51998-e2d6-457f-a30f-10a01c443aae");
            this.messagesPanel.Location = new System.Drawing.Point(0, 455);
            this.messagesPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.messagesPanel.Name = "messagesPanel";
            this.messagesPanel.Size = new System.Drawing.Size(940, 118);
            this.messagesPanel.Text = "Messages";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.messagesGridControl);
            this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
            this.dockPanel1_Container.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(934, 90);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // messagesGridControl
            // 
            this.messagesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // messagesGridControl.EmbeddedNavigator
            // 
            this.messagesGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.messagesGridControl.EmbeddedNavigator.Name = "";
            this.messagesGridControl.Location = new System.Drawing.Point(0, 0);
            this.messagesGridControl.MainView = this.messagesGridView;
            this.messagesGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.messagesGridControl.Name = "messagesGridControl";
            this.messagesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.messagesGridControl.Size = new System.Drawing.Size(934, 90);
            this.messagesGridControl.TabIndex = 0;
            this.messagesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.messagesGridView,
            this.gridView2});
            // 
            // messagesGridView
            // 
            this.messagesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.messageTextGridColumn,
            this.messageSeverityGridColumn,
            this.messageObject});
            this.messagesGridView.GridControl = this.messagesGridControl;
            this.messagesGridView.Name = "messagesGridView";
            this.messagesGridView.OptionsBehavior.Editable = false;
            this.messagesGridView.OptionsCustomization.AllowSort = false;
            this.messagesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.messagesGridView.OptionsSelection.MultiSelect = true;
            this.messagesGridView.OptionsView.ShowColumnHeaders = false;
            this.messagesGridView.OptionsView.ShowGroupPanel = false;
            this.messagesGridView.OptionsView.ShowHorzLines = false;
            this.messagesGridView.OptionsView.ShowIndicator = false;
            this.messagesGridView.OptionsView.ShowVertLines = false;
            this.messagesGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.messagesGridView_CustomUnboundColumnData);
            this.messagesGridView.DoubleClick += new System.EventHandler(this.messagesGridView_DoubleClick);
            // 
            // messageTextGridColumn
            // 
            this.messageTextGridColumn.Caption = "Message";
            this.messageTextGridColumn.FieldName = "Text";
            this.messageTextGridColumn.Name = "messageTextGridColumn";
            this.messageTextGridColumn.Visible = true;
            this.messageTextGridColumn.VisibleIndex = 1;
            this.messageTextGridColumn.Width = 762;
            // 
            // messageSeverityGridColumn
            // 
            this.messageSeverityGridColumn.ColumnEdit = this.repositoryItemImageComboBox1;
            this.messageSeverityGridColumn.FieldName = "unbound_Category";
            this.messageSeverityGridColumn.Name = "messageSeverityGridColumn";
            this.messageSeverityGridColumn.OptionsColumn.AllowFocus = false;
            this.messageSeverityGridColumn.OptionsColumn.AllowSize = false;
            this.messageSeverityGridColumn.OptionsColumn.FixedWidth = true;
            this.messageSeverityGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.messageSeverityGridColumn.Visible = true;
            this.messageSeverityGridColumn.VisibleIndex = 0;
            this.messageSeverityGridColumn.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Information", 0, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Warning", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Error", 2, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Detail", 3, -1)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.userMessagesImageCollection;
            // 
            // userMessagesImageCollection
            // 
            this.userMessagesImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("userMessagesImageCollection.ImageStream")));
            // 
            // messageObject
            // 
            this.messageObject.Caption = "Object";
            this.messageObject.FieldName = "Tag";
            this.messageObject.Name = "messageObject";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.messagesGridControl;
            this.gridView2.Name = "gridView2";
            // 
            // loadSymbolsBackgroundWorker
            // 
            this.loadSymbolsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadSymbolsBackgroundWorker_DoWork);
            this.loadSymbolsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadSymbolsBackgroundWorker_RunWorkerCompleted);
            // 
            // updateProgressTimer
            // 
            this.updateProgressTimer.Interval = 10;
            this.updateProgressTimer.Tick += new System.EventHandler(this.updateProgressTimer_Tick);
            // 
            // updateRibbonTimer
            // 
            this.updateRibbonTimer.Enabled = true;
            this.updateRibbonTimer.Tick += new System.EventHandler(this.updateRibbonTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 599);
            this.Controls.Add(this.messagesPanel);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "MainForm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "ASAP2 Editor";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentProjectPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadFileTypePopMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentMapfilesPopmenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonLargeImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.messagesPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.messagesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messagesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userMessagesImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
