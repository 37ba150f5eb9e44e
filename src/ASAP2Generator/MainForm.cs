/*
 * Hosts the main ribbon window of an ASAP2 editor. It holds one set of loaded symbols (modules,
 * enum types and enum names parsed from a map or debug file) and copies that set into whichever
 * ProjectForm is active. A load starts from a Load menu entry, the recent map files list or
 * OpenProject. MapFileParser then runs on a BackgroundWorker while a 10 ms timer polls its
 * progress, and RunWorkerCompleted copies the results into the active form and records the file as
 * recent. A ribbon timer enables and disables commands from the active form's state on each tick
 * and checks the trial state at midnight. Build and Generate run the project dictionary's build,
 * count errors and warnings, and show the messages in the docked grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;

using GarraLix.Documents;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Creates, opens, saves and closes project documents. The constructor fills it through
        /// InitializeDocumentManager and then calls New, so a project form is open before the
        /// window is shown.
        /// </summary>
        private SingleDocumentManager documentManager;
        /// <summary>
        /// Kept after the load so that updateProgressTimer_Tick can keep polling GetProgress. It
        /// stays null until the first load, and the tick handler skips polling while it is null.
        /// </summary>
        private MapFileParser mapFileParser;
        /// <summary>
        /// Symbols from the last load, shared by every project form. New, open, import and load
        /// completion each copy this field, together with enumTypes, enumNames and symbolFileName,
        /// into the active form. A failed load or UnLoadAbsFile sets all four to null.
        /// </summary>
        private Dictionary<string, Ieee695.Module> modules;
        private Dictionary<string, Ieee695.Type> enumTypes;
        private List<string> enumNames;
        private string symbolFileName;
        /// <summary>
        /// Set on the worker thread in DoWork and read on the UI thread in RunWorkerCompleted. It
        /// supplies the file name and type that are stored in the project and in the recent map
        /// files list.
        /// </summary>
        private LoadInformation loadFileInformation;
        /// <summary>
        /// True only while a load comes from OpenProject for the project's own associated file.
        /// RunWorkerCompleted reads it to skip marking the project changed, and then resets it to
        /// false.
        /// </summary>
        private bool bAssociatedFileName;
        /// <summary>
        /// Both lists are created in MainForm_Shown, not in the constructor. Any code that adds to
        /// them, such as save or OpenProject, must therefore run after the form is shown.
        /// </summary>
        private PrineTro.DevPopRecentFile recentProjects;
        private PrineTro.DevPopRecentFile recentMapFiles;
        private DateTime currentTime = default(DateTime);

        /// <summary>
        /// Registry paths under the current user where the two recent-file lists store their
        /// entries, with up to 10 entries each, as set in MainForm_Shown.
        /// </summary>
        private static string recentProjectsRegKey = "Software\\Elroren\\A2lEditor\\Recent Projects";
        private static string recentMapFilesRegKey = "Software\\Elroren\\A2lEditor\\Recent Map Files";

        /// <summary>
        /// filePath is only stored here. It is opened in MainForm_Shown because OpenProject adds to
        /// recentProjects, which does not exist until then.
        /// </summary>
        public MainForm(string filePath)
        {
            InitializeComponent();
            ribbon.SelectedPage = homeRibbonPage;

            InitializeDocumentManager();
            documentManager.New();
            // The licence type is read once at construction. MainForm_Shown closes the window when
            // no licence is found, and the ribbon timer runs the midnight trial check only for a
            // trial licence.
            LicenseMgr.nLicenseType = LicenseMgr.GetLicenseType();

            initialPrjPath = filePath;
        }

        private void InitializeDocumentManager()
        {
           

            // Binds the Project document type to ProjectForm with the "prj" extension, and gives
            // the single-document manager this window as its host.
            FileType projectFileType = new XmlFileType(typeof(Project), typeof(ProjectForm), 
                "prj", "project");
            documentManager = new SingleDocumentManager(this, projectFileType);
        }

        /// <summary>
        /// True when the last load produced modules, including a load made before the current
        /// project was opened. A failed load clears them.
        /// </summary>
        public bool SymbolsLoaded
        {
            get { return modules != null; }
        } 

        /// <summary>
        /// Uses the first open form as the owner of the message box, so the caller needs no
        /// reference to this window. DoWork relies on that when it reports a parse failure.
        /// </summary>
        private static void ShowError(Exception error,
            string context)
        {
            MessageBox.Show(
                Application.OpenForms[0],
                error.Message,
                context,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Null when there is no MDI child or the active child is not a ProjectForm. Most command
        /// handlers call it without a check, because updateRibbonTimer_Tick disables their buttons
        /// whenever it is null.
        /// </summary>
        private ProjectForm ActiveProjectForm
        {
            get { return ActiveMdiChild as ProjectForm; }
        }

        private void editBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            ActiveProjectForm.EditProperties();
        }

        private void selectAllBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActiveProjectForm.SelectAll();
        }

        /// <summary>
        /// Runs on the worker thread. A missing or wrong-typed argument returns at once, and
        /// RunWorkerCompleted still runs afterwards.
        /// </summary>
        private void loadSymbolsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            loadFileInformation = e.Argument as LoadInformation;
            if (loadFileInformation == null)
            {
                return;
            }
            try
            {

                // The timer is also enabled by each caller right after RunWorkerAsync. Setting it
                // here again makes sure that polling is on for the whole parse.
                updateProgressTimer.Enabled = true;
                mapFileParser = new MapFileParser();

                // modules, enumTypes and enumNames are assigned only when Parse returns. If it
                // throws, they and the file name are cleared, so the failed file is not recorded.
                modules = mapFileParser.Parse(loadFileInformation.FileName,
                    loadFileInformation.FileType, out enumTypes, out enumNames);

                symbolFileName = loadFileInformation.FileName;
               
            }
            catch (Exception exception)
            {
                modules = null;
                enumTypes = null;
                enumNames = null;
                symbolFileName = null;
                ShowError(exception, "Load Symbols");
            }



        }

        /// <summary>
        /// BackgroundWorker raises this on the UI thread, after DoWork has returned or thrown. Here
        /// the shared symbol fields are copied into the active form and the progress UI is reset.
        /// Without a project form, only the flag and the cursor are reset.
        /// </summary>
        private void loadSymbolsBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ActiveProjectForm == null)
            {
                bAssociatedFileName = false;
                Cursor = Cursors.Default;
                return;
            }

            // The results are copied even after a failed load. In that case all four values are
            // null, so the form's old symbols are cleared as well.
            ActiveProjectForm.SymbolFileName = symbolFileName;
            ActiveProjectForm.EnumTypes = enumTypes;
            ActiveProjectForm.EnumNames = enumNames;
           
            ActiveProjectForm.Symbols = modules;
            if (modules != null)
            {
                // The loaded file becomes the project's associated file only when parsing produced
                // modules, so the next OpenProject can reload it automatically.
                ActiveProjectForm.ProjectInfo.AssociatedFileName = loadFileInformation.FileName;
                ActiveProjectForm.ProjectInfo.AssociatedFiletype = loadFileInformation.FileType;
                // An automatic reload of the file already associated with the project leaves the
                // project unchanged. A load picked by the user marks it as changed so that it gets
                // saved.
                if (!bAssociatedFileName)
                {
                    ActiveProjectForm.ProjectInfo.Changed = true;
                }

                // The type is stored as text by ToString, for example "ELF", and
                // OnRecentMapFilesClick turns it back into LoadFileType with Enum.Parse.
                recentMapFiles.AddNewItem(new PrineTro.RecentFileData(
                    loadFileInformation.FileName, loadFileInformation.FileType.ToString()));
                recentMapFiles.SaveToRegistry();

            }

            bAssociatedFileName = false;
            updateProgressTimer.Enabled = false;
            progressBarEdit.Caption = null;
            progressBarEdit.Visibility = BarItemVisibility.Never;

            loadBarButtonItem.Enabled = true;

            Cursor = Cursors.Default;

            // Shows the dictionary's messages, which may now refer to the new symbols. An empty
            // list hides the messages panel through the Messages setter.
            if (ActiveProjectForm.ProjectDictionary != null)
            {
                Messages = ActiveProjectForm.ProjectDictionary.Messages;
            }
          
        }

        /// <summary>
        /// Runs every 10 ms while enabled. Whatever GetProgress returns becomes the value of the
        /// status bar progress bar.
        /// </summary>
        private void updateProgressTimer_Tick(object sender, EventArgs e)
        {
            if (mapFileParser != null)
            {
                progressBarEdit.EditValue = mapFileParser.GetProgress();
            }
        }


        private void saveBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // SaveDisplay comes before the save so that the form's current display state is part
            // of the saved document.
            ActiveProjectForm.SaveDisplay();

            // The project is added to the recent list only when Save returns true. If it returns
            // false, the recent list and the registry are left as they were.
            if (documentManager.Save())
            {
                recentProjects.AddNewItem(new PrineTro.RecentFileData(ActiveProjectForm.ProjectInfo.Path, "prj"));
                recentProjects.SaveToRegistry();
            }
        }
# region Open Project
        /// <summary>
        /// A null or empty path lets the document manager ask the user for a file. Any other path
        /// opens that file directly. A null document means nothing was opened, and then nothing
        /// else happens.
        /// </summary>
        private void OpenProject(string filePath)
        {
            Document document=null;
            if (string.IsNullOrEmpty(filePath))
            {
                document = documentManager.Open();
            }
            else
            {
                document = documentManager.Open(filePath);
            }

            if (document != null)
            {
                // The project's path is read from the new active form, which the document manager
                // has just shown.
                recentProjects.AddNewItem(new PrineTro.RecentFileData(ActiveProjectForm.ProjectInfo.Path, "prj"));
                recentProjects.SaveToRegistry();
                // Reset first, so a flag left over from an earlier open cannot start a reload for
                // this project.
                bAssociatedFileName = false;
                //Check the absolute file name.
                if (!string.IsNullOrEmpty(ActiveProjectForm.ProjectInfo.AssociatedFileName))
                {
                    if (File.Exists(ActiveProjectForm.ProjectInfo.AssociatedFileName))
                    {
                        bAssociatedFileName = true;
                    }
                    else
                    {
                        MessageBox.Show(this, string.Format("The associated file name is invalid: {0}",
                            ActiveProjectForm.ProjectInfo.AssociatedFileName), "Open a2l project",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                //Check whether keep the original map file or not.
                if (bAssociatedFileName && !string.IsNullOrEmpty(symbolFileName) && symbolFileName.Equals(ActiveProjectForm.ProjectInfo.AssociatedFileName) == false)
                {
                    if (MessageBox.Show(this, string.Format("Do you want to abort the current map file \r\n and load '{0}'?",
                        ActiveProjectForm.ProjectInfo.AssociatedFileName), "Load map file",
                        MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        bAssociatedFileName = false;
                    }
                }

                //Use the current map file.
                if (!bAssociatedFileName)
                {
                    ActiveProjectForm.SymbolFileName = symbolFileName;
                    ActiveProjectForm.EnumTypes = enumTypes;
                    ActiveProjectForm.Symbols = modules;
                    ActiveProjectForm.EnumNames = enumNames;
                    if (ActiveProjectForm.ProjectDictionary != null)
                    {
                        Messages = ActiveProjectForm.ProjectDictionary.Messages;
                    }
                }
                else if (!loadSymbolsBackgroundWorker.IsBusy)//parse the new file,and then set the properties.
                {
                    // The same start steps as the Load menu entries: disable Load, show the wait
                    // cursor, reset the progress bar and repaint the status bar before the worker
                    // starts.
                    loadBarButtonItem.Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    progressBarEdit.Caption = "Loading symbols";
                    progressBarEdit.EditValue = null;
                    progressBarEdit.Visibility = BarItemVisibility.Always;
                    ribbonStatusBar.Refresh();

                    // Uses the file name and type stored in the project, so a project whose file
                    // is not in the recent list still reloads with the right parser.
                    LoadInformation newLoadInformation = new LoadInformation(
                        ActiveProjectForm.ProjectInfo.AssociatedFileName,
                        ActiveProjectForm.ProjectInfo.AssociatedFiletype);
                    // RunWorkerAsync throws while the worker is still busy. This is why the Load
                    // button is disabled until RunWorkerCompleted runs, and a busy worker skips
                    // this branch.
                    loadSymbolsBackgroundWorker.RunWorkerAsync(newLoadInformation);
                    updateProgressTimer.Enabled = true;
                }
            }
        }
        # endregion
        /// <summary>
        /// Open project by stand button.
        /// </summary>
        private void openBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passing null makes OpenProject ask the document manager to show its own open dialog.
            OpenProject(null);
        }

        private void saveAsBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same order as Save: first the display state is written, then the recent list is
            // updated only if the save succeeded.
            ActiveProjectForm.SaveDisplay();

            if (documentManager.SaveAs())
            {
                recentProjects.AddNewItem(new PrineTro.RecentFileData(ActiveProjectForm.ProjectInfo.Path, "prj"));
                recentProjects.SaveToRegistry();
            }
        }

        /// <summary>
        /// New project下的菜单
        /// </summary>
        private void newBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // New replaces the current project. The symbols loaded before are then copied into the
            // new form, so the loaded map file carries over to a new project.
            documentManager.New();
          
            ActiveProjectForm.SymbolFileName = symbolFileName;
            ActiveProjectForm.EnumTypes = enumTypes;
            ActiveProjectForm.Symbols = modules;
            ActiveProjectForm.EnumNames = enumNames;
            if (ActiveProjectForm.ProjectDictionary != null)
            {
                Messages = ActiveProjectForm.ProjectDictionary.Messages;
            }

        }

        private void exitBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        private void optionsBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActiveProjectForm.EditGenerationProperties();
        }

        /// <summary>
        /// 点击Generate按钮时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void generateBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Generate is done in two steps. First all items are built and the user may stop.
            // After that an a2l file is written to a path chosen in a save dialog.
            int errorNum, warningNum;
            try
            {
                errorNum = 0;
                warningNum = 0;
                if (ActiveProjectForm != null)
                {
                    // Clears the grid and hides the panel before the build, so only messages from
                    // this run are shown.
                    Messages = null;

                    ProjectItemDictionary dictionary = ActiveProjectForm.ProjectDictionary;
                    if (dictionary != null)
                    {
                        //Build all items.
                        dictionary.BuildAllItems();

                        // Example: 2 Error messages and 3 Warning messages produce the summary
                        // line "there are 2 errors,3 warnings", and the method returns without a
                        // save dialog. With 0 errors and 3 warnings the user is asked whether to
                        // go on. With no messages it goes straight to the dialog.
                        if (dictionary.Messages.Count > 0)
                        {
                            foreach (GarraLix.UserMessages.UserMessage a2lMsg in dictionary.Messages)
                            {
                                if (a2lMsg.Category == GarraLix.UserMessages.UserMessageCategory.Error)
                                {
                                    errorNum += 1;
                                }
                                else if (a2lMsg.Category == GarraLix.UserMessages.UserMessageCategory.Warning)
                                {
                                    warningNum += 1;
                                }
                            }

                            //if there is error,builder error.
                            if (errorNum > 0)
                            {
                                // The summary line has the Detail category, so it adds to neither
                                // counter on a later pass. It is added to the dictionary's own
                                // list, which the grid then shows.
                                dictionary.Messages.Add(new GarraLix.UserMessages.UserMessage(GarraLix.UserMessages.UserMessageCategory.Detail,
                                    string.Format("---------Builder completed,there are {0} errors,{1} warnings in the project--------",
                                    errorNum, warningNum)));
                                Messages = dictionary.Messages;
                                return;
                            }
                            else if (warningNum > 0) //if has warnings,means builder successful,continue the generate?
                            {
                                if (MessageBox.Show(string.Format("There are {0} warnings in the project!\r\nWould you like to Generate anyway?", 
                                    warningNum), "Project Information", 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                                {
                                    Messages = dictionary.Messages;
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Both branches throw the same exception. The catch below turns it into a
                        // one-line error list in the grid.
                        throw new InvalidOperationException("No active project,reload prj file firest");
                    }
                }
                else
                {
                    throw new InvalidOperationException("No active project,reload prj file firest");
                }
            }
            catch (Exception ex)
            {
                // Sets the grid's data source directly instead of using Messages. The panel's
                // visibility is therefore left unchanged here.
                List<GarraLix.UserMessages.UserMessage> messageList = new List<GarraLix.UserMessages.UserMessage>();
                messageList.Add(new GarraLix.UserMessages.UserMessage(GarraLix.UserMessages.UserMessageCategory.Error, ex.Message));
                messagesGridControl.DataSource = messageList;
                return;
            }            

            //Choose to save the file
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
               saveFileDialog.Filter = "ASAP2 files (*.a2l)|*.a2l|All files (*.*)|*.*";
                saveFileDialog.Title = "Generate ASAP2 File";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                  
                    try
                    {
                        Messages = null;

                        // The generator is created for the chosen path and disposed by the using
                        // block, also when Generate throws. Its messages then replace the build
                        // messages in the grid.
                        using (Asap2Generator generator = new Asap2Generator(saveFileDialog.FileName))
                        {
                            generator.Generate(ActiveProjectForm.Document as Project);

                            Messages = generator.Messages;
                            // The result box depends only on generator.Errors. Warnings from
                            // generation appear in the grid but still lead to the success message.
                            if (generator.Errors > 0)
                            {
                                MessageBox.Show(this, string.Format(
                                    "Errors were encountered when generating the ASAP2 file to {0}. " +
                                    "The file is probably not valid. Check the messages list for more details.", 
                                    saveFileDialog.FileName),
                                    "Generate ASAP2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show(this, string.Format(
                                    "Successfully generated the ASAP2 file to {0}", 
                                    saveFileDialog.FileName),
                                    "Generate ASAP2", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        List<GarraLix.UserMessages.UserMessage> messageList = new List<GarraLix.UserMessages.UserMessage>();
                        messageList.Add(new GarraLix.UserMessages.UserMessage(GarraLix.UserMessages.UserMessageCategory.Error, ex.Message));

                        Messages = messageList;
                    }
                }
            }

        }

        /// <summary>
        /// Write-only. It binds the list to the messages grid and shows or hides the docked panel.
        /// For example, null or an empty list hides a visible panel, and a list with one message
        /// shows a hidden panel.
        /// </summary>
        public List<GarraLix.UserMessages.UserMessage> Messages
        {
            set
            {
                messagesGridControl.DataSource = value;
                // Also needed when the same list object is set again after items were added to it,
                // as Build and Generate do, because only a refresh makes the grid show the new
                // rows.
                messagesGridControl.RefreshDataSource();
                //Show the panel if there are any messages.
                if (value == null || value.Count == 0)
                {
                    if (messagesPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                    {
                        messagesPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    }
                }
                else if (messagesPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    messagesPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                }
            }
        }

        private void verbalConversionTableBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActiveProjectForm.CreateNewVerbalConversionTable();
        }

        private void copyBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActiveProjectForm.EditCopy();
        }

        private void pasteBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            ActiveProjectForm.EditPaste();
        }

        private void cutBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void deleteBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActiveProjectForm.EditDelete();
        }

        /// <summary>
        /// Called on every tick of updateRibbonTimer, which is enabled in the designer. It derives
        /// the state of every command from the active form, and the handlers above rely on it to
        /// keep buttons disabled when there is no project form.
        /// </summary>
        private void updateRibbonTimer_Tick(object sender, EventArgs e)
        {
            ProjectForm form = ActiveProjectForm;
            if (form == null)
            {
                copyBarButtonItem.Enabled = false;
                pasteBarButtonItem.Enabled = false;
                deleteBarButtonItem.Enabled = false;
                editBarButtonItem.Enabled = false;
                associationButtonItem.Enabled = false;

                createBarButtonItem.Enabled = false;
                selectAllBarButtonItem.Enabled = false;
                importBarButtonItem.Enabled = false;

                loadBarButtonItem.Enabled = false;
                saveAsBarButtonItem.Enabled = false;
                saveBarButtonItem.Enabled = false;
                optionsBarButtonItem.Enabled = false;
                projectBuilderButton.Enabled = false;

                generateBarButtonItem.Enabled = false;
                generateBarButtonItem.Hint =
                    "Disabled. Please load symbols first in order to generate an ASAP2 file.";
            }
            else
            {
                // Load stays disabled while a parse is running. RunWorkerAsync throws on a busy
                // worker, and the load handlers do not check IsBusy themselves.
                loadBarButtonItem.Enabled = !loadSymbolsBackgroundWorker.IsBusy;
                saveAsBarButtonItem.Enabled = true;
                saveBarButtonItem.Enabled = true;
                optionsBarButtonItem.Enabled = true;
                projectBuilderButton.Enabled = true;
                importBarButtonItem.Enabled = true;

                bool selectionPresent = form.ProjectItemsSelected;
                selectAllBarButtonItem.Enabled = true;
                copyBarButtonItem.Enabled = selectionPresent;
                deleteBarButtonItem.Enabled = selectionPresent;
                editBarButtonItem.Enabled = selectionPresent;
                pasteBarButtonItem.Enabled = form.EditPasteEnabled;

                // Enum Association is disabled while its panel is shown, and Create is disabled
                // while that panel has focus.
                associationButtonItem.Enabled = !form.EnumAssociationPanelVisible;

                createBarButtonItem.Enabled = !form.EnumAssociationFocused;

                form.PopuMenuState(selectionPresent);
                // Delete is enabled when docked items are selected, even if no project item is
                // selected.
                if (form.DockItemsSelected)
                {
                    deleteBarButtonItem.Enabled = true;
                }

                generateBarButtonItem.Enabled = true;
                generateBarButtonItem.Hint =
                    "Generate an ASAP2 file based on the project.";

            }

            // Check the trial period at midnight.
            currentTime = DateTime.Now;
            // The check runs for any tick whose time is exactly 00:00:00, so it can run more than
            // once within that second. The first failure disables the timer and closes the window.
            if (LicenseMgr.nLicenseType == LicenseType.TRIAL_LICENSE)
            {
                if (currentTime.Hour == 0 && currentTime.Minute == 0
                    && currentTime.Second == 0)
                {
                    int nState = 0;
                    int nDays = 0;

                    int uRes = TrialDLL.GetTrialInfo(ref nState, ref nDays);

                    // A state or day count of zero or less ends the session, and so does any
                    // return code other than TRIAL_OK.
                    if (uRes == TrialDLLRetCode.TRIAL_OK)
                    {
                        if ((nDays <= 0) || (nState <= 0))
                        {
                            updateRibbonTimer.Enabled = false;
                            MessageBox.Show(this, "ASAP2 Editor expired", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.Close();
                        }
                    }
                    else
                    {
                        updateRibbonTimer.Enabled = false;
                        MessageBox.Show(this, "ASAP2 Editor expired", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                    }
                }
            }
        }


        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled whenever documentManager.Exit returns false.
            e.Cancel = !documentManager.Exit();
        }

        private void createBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ActiveProjectForm.CreateItem();
        }

        /// <summary>
        /// Fills the unbound severity column by casting the message's Category to int. The image
        /// combo box matches this to its item values 0 to 3 set in the designer, for example 2
        /// shows "Error" with image 0.
        /// </summary>
        private void messagesGridView_CustomUnboundColumnData(object sender,
            CustomColumnDataEventArgs e)
        {
            if (e.Column == messageSeverityGridColumn && e.IsGetData)
            {
                List<GarraLix.UserMessages.UserMessage> userMessages = messagesGridControl.DataSource
                    as List<GarraLix.UserMessages.UserMessage>;
                // GetDataSourceRowIndex turns the grid's row handle into an index in the bound
                // list, so sorting or filtering in the view does not pick the wrong message.
                e.Value = (int)(userMessages[messagesGridView.GetDataSourceRowIndex(e.RowHandle)].Category);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        private void associationButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveProjectForm == null)
            {
                return;
            }

            // The wait cursor is shown while the panel is built. updateRibbonTimer_Tick then keeps
            // the button disabled as long as the panel is visible.
            Cursor = Cursors.WaitCursor;
            ActiveProjectForm.ShowEnumAssociationPanel();
            Cursor = Cursors.Default;
          
        }

        /// <summary>
        /// Clears the shared symbol fields and copies the nulls into the active form. This unloads
        /// the symbols for the current project and for projects opened later, until the next load.
        /// </summary>
        public void UnLoadAbsFile()
        {
            symbolFileName = null;
            enumTypes = null;
            modules = null;
            enumNames = null;

            ActiveProjectForm.SymbolFileName = symbolFileName;
            ActiveProjectForm.EnumTypes = enumTypes;
            ActiveProjectForm.Symbols = modules;
            ActiveProjectForm.EnumNames = enumNames;
            if (ActiveProjectForm.ProjectDictionary != null)
            {
                Messages = ActiveProjectForm.ProjectDictionary.Messages;
            }
        }

        /// <summary>
        /// Builds the same way as Generate, but always adds the summary line, shows the messages
        /// and calls FixLayOut. Errors do not stop it, and no file is written.
        /// </summary>
        private void projectBuilderButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int errorNum, warningNum;
            try
            {
                errorNum = 0;
                warningNum = 0;
                if (ActiveProjectForm != null)
                {
                    Messages = null;

                    ProjectItemDictionary dictionary = ActiveProjectForm.ProjectDictionary;
                    if (dictionary != null)
                    {
                        //Build all items.
                        dictionary.BuildAllItems();
                        foreach (GarraLix.UserMessages.UserMessage a2lMsg in dictionary.Messages)
                        {
                            if (a2lMsg.Category == GarraLix.UserMessages.UserMessageCategory.Error)
                            {
                                errorNum += 1;
                            }
                            else if (a2lMsg.Category == GarraLix.UserMessages.UserMessageCategory.Warning)
                            {
                                warningNum += 1;
                            }
                        }
                        dictionary.Messages.Add(new GarraLix.UserMessages.UserMessage(GarraLix.UserMessages.UserMessageCategory.Detail,
                                string.Format("---------Builder completed,there are {0} errors,{1} warnings in the project--------",
                                errorNum, warningNum)));
                        Messages = dictionary.Messages;
                        dictionary.FixLayOut();
                    }
                    else
                    {
                        throw new InvalidOperationException("No active project,reload prj file firest");
                    }
                }
                else
                {
                    throw new InvalidOperationException("No active project,reload prj file firest");
                }                
            }
            catch (Exception ex)
            {
                List<GarraLix.UserMessages.UserMessage> messageList = new List<GarraLix.UserMessages.UserMessage>();
                messageList.Add(new GarraLix.UserMessages.UserMessage(GarraLix.UserMessages.UserMessageCategory.Error, ex.Message));
                messagesGridControl.DataSource = messageList;
                return;
            }  
        }

        /// <summary>
        /// Reads an a2l file into the active project's info and dictionary. On success, it copies
        /// the loaded symbols into the form again, shows the dictionary messages and keeps the
        /// importer on the form.
        /// </summary>
        private void importBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Import A2L file";
                openFileDialog.Filter = "a2l Files (*.a2l)|*.a2l";

                //Get the last Path
                String lastPath = OperateRegistry.ReadA2lRegistryValue("A2lDirectory");
                // An empty registry value makes the dialog start at the root of drive C.
                if (string.IsNullOrEmpty(lastPath))
                    openFileDialog.InitialDirectory = @"c:\";
                else
                    openFileDialog.InitialDirectory = lastPath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    //Save open file directory to registry
                    OperateRegistry.WriteA2lRegistryValue("A2lDirectory", openFileDialog.FileName);

                    ImportA2L importProjfromA2l = new ImportA2L(ActiveProjectForm.ProjectInfo, 
                        ActiveProjectForm.ProjectDictionary);
                    // The result is a bool, so a failed import only shows a message box. The
                    // project's messages and symbols are not changed.
                    bool ret = importProjfromA2l.LoadA2L(openFileDialog.FileName,true);

                    if (ret)
                    {
                        //Initialize message list...
                        ActiveProjectForm.SymbolFileName = symbolFileName;
                        ActiveProjectForm.EnumTypes = enumTypes;
                        ActiveProjectForm.Symbols = modules;
                        ActiveProjectForm.EnumNames = enumNames;
                        if (ActiveProjectForm.ProjectDictionary != null)
                        {
                            Messages = ActiveProjectForm.ProjectDictionary.Messages;
                        }

                        ActiveProjectForm.ImportA2l = importProjfromA2l;

                        MessageBox.Show(this, "Successfully imported the a2l file ", "Import a2l",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        MessageBox.Show(this, "Failed to import the a2l file", "Import a2l", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Each Load menu entry follows the same pattern: a file dialog with a per-type registry
        /// key and filter, the shared start steps, and then a worker run with the matching
        /// LoadFileType.
        /// </summary>
        private void loadIEEE695ButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Load Symbols From IEEE-695 File";
                openFileDialog.Filter = "IEEE-695 Files (*.abs;*.695)|*.abs;*.695|All files (*.*)|*.*";

                //Get the last Path
                String lastPath = OperateRegistry.ReadA2lRegistryValue("AbsDirectory");
                if (string.IsNullOrEmpty(lastPath))
                    openFileDialog.InitialDirectory = @"c:\";
                else
                    openFileDialog.InitialDirectory = lastPath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Before the parse starts, the update mode is set to ALL, replacing any
                    // earlier value.
                    FileTypeUpdate.UpdateMode = UpdateType.ALL;
                    //Save open file directory to registry
                    OperateRegistry.WriteA2lRegistryValue("AbsDirectory", openFileDialog.FileName);

                    loadBarButtonItem.Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    progressBarEdit.Caption = "Loading symbols";
                    progressBarEdit.EditValue = null;
                    progressBarEdit.Visibility = BarItemVisibility.Always;
                    ribbonStatusBar.Refresh();

                    LoadInformation loadFileInformation = new LoadInformation(
                         openFileDialog.FileName, LoadFileType.IEEE695);
                    // The local loadFileInformation is only the worker argument. DoWork copies it
                    // into the field of the same name.
                    loadSymbolsBackgroundWorker.RunWorkerAsync(loadFileInformation);
                    updateProgressTimer.Enabled = true;
                }
            }
        }

        private void loadELFButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Load Symbols From ELF File";
                openFileDialog.Filter = "ELF Files (*.elf)|*.elf|All files (*.*)|*.*";

                //Get the last Path
                String lastPath = OperateRegistry.ReadA2lRegistryValue("ElfDirectory");
                if (string.IsNullOrEmpty(lastPath))
                    openFileDialog.InitialDirectory = @"c:\";
                else
                    openFileDialog.InitialDirectory = lastPath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    FileTypeUpdate.UpdateMode = UpdateType.ALL;
                    //Save open file directory to registry
                    OperateRegistry.WriteA2lRegistryValue("ElfDirectory", openFileDialog.FileName);

                    loadBarButtonItem.Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    progressBarEdit.Caption = "Loading symbols";
                    progressBarEdit.EditValue = null;
                    progressBarEdit.Visibility = BarItemVisibility.Always;
                    ribbonStatusBar.Refresh();

                    LoadInformation loadFileInformation = new LoadInformation(
                         openFileDialog.FileName, LoadFileType.ELF);
                    loadSymbolsBackgroundWorker.RunWorkerAsync(loadFileInformation);
                    updateProgressTimer.Enabled = true;
                }
            }
        }

        private void loadCOFFButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Load Symbols From TI COFF File";
                openFileDialog.Filter = "TI COFF Files (*.out)|*.out|All files (*.*)|*.*";

                //Get the last Path
                String lastPath = OperateRegistry.ReadA2lRegistryValue("CoffDirectory");
                if (string.IsNullOrEmpty(lastPath))
                    openFileDialog.InitialDirectory = @"c:\";
                else
                    openFileDialog.InitialDirectory = lastPath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    FileTypeUpdate.UpdateMode = UpdateType.ALL;
                    //Save open file directory to registry
                    OperateRegistry.WriteA2lRegistryValue("CoffDirectory", openFileDialog.FileName);

                    loadBarButtonItem.Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    progressBarEdit.Caption = "Loading symbols";
                    progressBarEdit.EditValue = null;
                    progressBarEdit.Visibility = BarItemVisibility.Always;
                    ribbonStatusBar.Refresh();

                    LoadInformation loadFileInformation = new LoadInformation(
                         openFileDialog.FileName, LoadFileType.COFF);
                    loadSymbolsBackgroundWorker.RunWorkerAsync(loadFileInformation);
                    updateProgressTimer.Enabled = true;
                }
            }
        }

        private void loadKeil166ButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Load Symbols From Keil166 Map File";
                openFileDialog.Filter = "Keil166 Map Files (*.m66)|*.m66|All files (*.*)|*.*";

                //Get the last Path
                String lastPath = OperateRegistry.ReadA2lRegistryValue("Keil166Directory");
                if (string.IsNullOrEmpty(lastPath))
                    openFileDialog.InitialDirectory = @"c:\";
                else
                    openFileDialog.InitialDirectory = lastPath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Unlike the other loaders, which assign ALL, this one adds the NO_MODULE and
                    // NO_TYPE flags to the current mode with OR, and keeps any flags already set.
                    FileTypeUpdate.UpdateMode |= UpdateType.NO_MODULE;  
                    FileTypeUpdate.UpdateMode |= UpdateType.NO_TYPE;
                    //Save open file directory to registry
                    OperateRegistry.WriteA2lRegistryValue("Keil166Directory", openFileDialog.FileName);

                    loadBarButtonItem.Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    progressBarEdit.Caption = "Loading symbols";
                    progressBarEdit.EditValue = null;
                    progressBarEdit.Visibility = BarItemVisibility.Always;
                    ribbonStatusBar.Refresh();

                    LoadInformation loadFileInformation = new LoadInformation(
                         openFileDialog.FileName, LoadFileType.KEIL166);
                    loadSymbolsBackgroundWorker.RunWorkerAsync(loadFileInformation);
                    updateProgressTimer.Enabled = true;
                }
            }
        }

        private void helpBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveProjectForm == null)
            {
                Help.ShowHelp(this, "icsASAP2Editor.chm");
                return;
            }
            // With a project form, the help file opens at a place chosen by the form. Without one,
            // it opens at its default page.
            Help.ShowHelp(this, "icsASAP2Editor.chm", ActiveProjectForm.GetHelpContext());
        }

        private void aboutBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// A double-click acts only when exactly one row is selected and the message has a Tag. The
        /// Tag is passed to the form, which locates the item.
        /// </summary>
        private void messagesGridView_DoubleClick(object sender, EventArgs e)
        {
            if (this.ActiveProjectForm != null)
            {
               
                    IList<GarraLix.UserMessages.UserMessage> errorMessages = messagesGridView.DataSource 
                        as IList<GarraLix.UserMessages.UserMessage>;
                  
                    if (messagesGridView.SelectedRowsCount == 1)
                    {
                        int[] selectedRows= messagesGridView.GetSelectedRows();
                        GarraLix.UserMessages.UserMessage errorMessage = 
                        errorMessages[messagesGridView.GetDataSourceRowIndex(selectedRows[0])];
                        if (errorMessage.Tag != null)
                        {
                            this.ActiveProjectForm.LocateErrorItem(errorMessage.Tag);
                        }
                    }
            }
        }

        /// <summary>
        /// Runs after the form first appears. The caption gets the version and the trial marker
        /// before the licence check, and a missing licence closes the form before the recent lists
        /// exist.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            //Show the version in the title
            ribbon.ApplicationCaption += Version.mainVersion;
            if (LicenseMgr.nLicenseType == LicenseType.TRIAL_LICENSE)
            {
                ribbon.ApplicationCaption += " --Trial Version";
            }

            if (LicenseMgr.nLicenseType == LicenseType.NO_LICENSE)
            {
                Close();
                return;
            }

            //Create and initialize the recent projects list
            recentProjects = new PrineTro.DevPopRecentFile(recentPrjBarButtonItem, recentProjectPopupMenu,
                10, recentProjectsRegKey, true, new PrineTro.DevPopRecentFile.ClickedHandler(OnRecentProjectClick), false);

            //Create and initialize the recent map files list
            recentMapFiles = new PrineTro.DevPopRecentFile(recentFilesbarButtonItem, recentMapfilesPopmenu, 
                10, recentMapFilesRegKey, true, new PrineTro.DevPopRecentFile.ClickedHandler(OnRecentMapFilesClick), false);

            // The project path given to the constructor is opened here, now that recentProjects
            // exists.
            if (!string.IsNullOrEmpty(initialPrjPath))
            {
                OpenProject(initialPrjPath);
            }
          
        }
        #region RecentProjects
        /// <summary>
        /// When the recent projects dev popupmenu item clicked,it will be triggered
        /// </summary>
        /// <param name="recentFileData"></param>
        private void OnRecentProjectClick(PrineTro.RecentFileData recentFileData)
        {
            OpenProject(recentFileData.FileName);
        }
        /// <summary>
        /// Starts a load from a recent map file entry. Entries without a name or type are ignored,
        /// and the click is ignored while a parse runs.
        /// </summary>
        private void OnRecentMapFilesClick(PrineTro.RecentFileData recentFileData)
        {
            if (string.IsNullOrEmpty(recentFileData.FileName) || string.IsNullOrEmpty(recentFileData.FileType))
            {
                return;
            }

            if (loadSymbolsBackgroundWorker.IsBusy)
            {
                return;
            }

            // Enum.Parse with ignoreCase true turns the stored text back into LoadFileType. Text
            // that names no member makes it throw.
            LoadFileType fileType = (LoadFileType)Enum.Parse(typeof(LoadFileType), recentFileData.FileType, true);

            loadBarButtonItem.Enabled = false;
            Cursor = Cursors.WaitCursor;
            progressBarEdit.Caption = "Loading symbols";
            progressBarEdit.EditValue = null;
            progressBarEdit.Visibility = BarItemVisibility.Always;
            ribbonStatusBar.Refresh();

            LoadInformation loadFileInformation = new LoadInformation(
                 recentFileData.FileName, fileType);
            loadSymbolsBackgroundWorker.RunWorkerAsync(loadFileInformation);
            updateProgressTimer.Enabled = true;
        }
        #endregion
        
        /// <summary>
        /// Same pattern as the other loaders, with its own registry key and filter, and it sets the
        /// update mode to ALL.
        /// </summary>
        private void loadOMF166barButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Load Symbols From OMF166 Map File";
                openFileDialog.Filter = "OMF166 Map Files (*.omf)|*.omf|All files (*.*)|*.*";

                //Get the last Path
                String lastPath = OperateRegistry.ReadA2lRegistryValue("OMF166Directory");
                if (string.IsNullOrEmpty(lastPath))
                    openFileDialog.InitialDirectory = @"c:\";
                else
                    openFileDialog.InitialDirectory = lastPath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    FileTypeUpdate.UpdateMode = UpdateType.ALL;
                    //Save open file directory to registry
                    OperateRegistry.WriteA2lRegistryValue("OMF166Directory", openFileDialog.FileName);

                    loadBarButtonItem.Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    progressBarEdit.Caption = "Loading symbols";
                    progressBarEdit.EditValue = null;
                    progressBarEdit.Visibility = BarItemVisibility.Always;
                    ribbonStatusBar.Refresh();

                    LoadInformation loadFileInformation = new LoadInformation(
                         openFileDialog.FileName, LoadFileType.OMF166);
                    loadSymbolsBackgroundWorker.RunWorkerAsync(loadFileInformation);
                    updateProgressTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Double-clicking the ribbon's application button closes the form, which goes through the
        /// FormClosing check of the document manager.
        /// </summary>
        private void ribbon_ApplicationButtonDoubleClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
