using System;
using System.Windows.Forms;
using ASAP2Generator;
using System.IO;

namespace GarraLix.Documents
{
    /// <summary>
    /// Defines the base class for document managers.
    /// </summary>
    public abstract class DocumentManager
    {
        /// <summary>
        /// Filter strings use the dialog's "description|pattern" form and are appended after the
        /// file type's own filter.
        /// </summary>
        protected const string AllFilesFilter = "All files (*.*)|*.*";
        protected const string A2lFilesFilter = "A2l files (*.a2l)|*.a2l";

        private Form parentForm;

        /// <summary>
        /// Initializes a new instance of the DocumentManager class.
        /// </summary>
        /// <param name="parentForm">The parent form for any windows created by the document manager.</param>
        public DocumentManager(Form parentForm)
        {
            this.parentForm = parentForm;
        }

        /// <summary>
        /// Gets or sets the document manager's parent form.
        /// </summary>
        public Form ParentForm
        {
            get { return parentForm; }
            // Changing the parent affects only forms created afterwards; forms already shown keep
            // their MDI parent.
            set { parentForm = value; }
        }

        /// <summary>
        /// When implemented in a derived class, opens a document.
        /// </summary>
        /// <returns>The document that was opened.</returns>
        public abstract Document Open();

        /// <summary>
        /// When implemented in a derived class, indicates that the application is exiting.
        /// </summary>
        /// <returns>True if the document manager allows the application to exit; otherwise false.</returns>
        public abstract bool Exit();

        /// <summary>
        /// Shows an error message to the user.
        /// </summary>
        /// <param name="context">The context of the error message.</param>
        /// <param name="message">The error message to show.</param>
        protected virtual void ShowError(string context, string message)
        {
            // The caption is built from the context, e.g. "Save" gives "Save Error".
            MessageBox.Show(message, string.Format("{0} Error", context), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Creates and shows a form for a document of the specified type.
        /// </summary>
        /// <param name="fileType">The file type of the document for which to create a form.</param>
        /// <param name="document">The document for which to create a form.</param>
        /// <returns>The newly created form.</returns>
        /// <remarks>Windows are created and shown using reflection. It is expected that the window type
        /// contains a constructor that takes no arguments.</remarks>
        protected Form CreateForm(FileType fileType, Document document)
        {
            // Returns null when the file type has no form type; the form type needs a public
            // parameterless constructor.
            if (fileType.FormType != null)
            {
                Form form = Activator.CreateInstance(fileType.FormType) as Form;
                // The MDI parent is set before Show so the form opens as a child of the parent
                // form.
                form.MdiParent = ParentForm;
                IDocumentForm documentForm = form as IDocumentForm;
                if (documentForm != null)
                {
                    // The document is attached before Show, so the form has it when it first
                    // loads.
                    documentForm.Document = document;
                }
                form.Show();
                // Project forms get ShowDisplay only after Show, once the window exists.
                if (form is ASAP2Generator.ProjectForm)
                {
                    (form as ASAP2Generator.ProjectForm).ShowDisplay();
                }                         
                return form;
            }
            return null;
        }

        /// <summary>
        /// When implemented in a derived class, returns file type information for the specified document type.
        /// </summary>
        /// <param name="documentType">The type of document for which to retrieve file type information.</param>
        /// <returns>An object that contains file type information.</returns>
        protected abstract FileType GetFileType(Type documentType);

        /// <summary>
        /// When implemented in a derived class, returns the file type associated with the specified file extension.
        /// </summary>
        /// <param name="fileExtension">The file extension to provide the file type for.</param>
        /// <returns>A file type object if a corresponding file type is located; otherwise null.</returns>
        protected abstract FileType GetFileType(string fileExtension);

        /// <summary>
        /// Saves the specified document.
        /// </summary>
        /// <param name="document">The document to save.</param>
        /// <returns>True if the document was saved; otherwise false.</returns>
        /// <remarks>The document will be saved to its current path. If the document does not have a 
        /// current path, SaveAs is called to prompt the user for a path.</remarks>
        public virtual bool Save(Document document)
        {
            // A null or empty path means the document was never saved, so the user is asked for
            // one.
            if (string.IsNullOrEmpty(document.Path))
            {
                return SaveAs(document);
            }
            else
            {
                return SaveAs(document, document.Path);
            }
        }
        /// <summary>
        /// Saves the specified document, prompting the user for the path.
        /// </summary>
        /// <param name="document">The document to save.</param>
        /// <returns>True if the document was saved; otherwise false.</returns>
        public bool SaveAs(Document document)
        {
            FileType fileType = GetFileType(document.GetType());
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = string.Format("Save {0}", fileType.Description);
                // The file type's entry comes first in the list and All files second.
                dialog.Filter = string.Format("{0}|{1}", fileType.GetFileFilter(), AllFilesFilter);
                // Starts in the last remembered project directory, or the root of drive C when
                // none is stored.
                string path = ASAP2Generator.OperateRegistry.ReadA2lRegistryValue("ProjectDirectory");
                if (string.IsNullOrEmpty(path))
                {
                    dialog.InitialDirectory = "c:\\";
                }
                else
                {
                    dialog.InitialDirectory = path;
                }
                // The && skips the save when the dialog is cancelled; the remembered directory is
                // updated only after a successful save.
                bool saved = (dialog.ShowDialog() == DialogResult.OK && SaveAs(document, dialog.FileName));
                if (saved)
                {
                    ASAP2Generator.OperateRegistry.WriteA2lRegistryValue("ProjectDirectory", dialog.FileName);
                }
                return saved;

            }
        }

        /// <summary>
        /// Save the specified document using the supplied file path.
        /// </summary>
        /// <param name="document">The document to save.</param>
        /// <param name="path">The path to use when saving.</param>
        /// <returns>True if the document was saved successfully; otherwise, false.</returns>
        public bool SaveAs(Document document, string path)
        {
            try
            {
                FileType fileType = GetFileType(document.GetType());

                // Changed and Path are updated only after Save returns, so a failed save leaves
                // the document marked changed on its old path.
                fileType.Save(document, path);
                document.Changed = false;
                document.Path = path;

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is reported to the user and turned into false; nothing is
                // rethrown.
                ShowError("Save", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Saves any changes to the specified document.
        /// </summary>
        /// <param name="document">The document to check for changes.</param>
        /// <returns>True if the document's changes were saved or the user chose not to save changes; 
        /// or false if the operation could not be completed or the user cancelled the dialog.</returns>
        protected bool SaveChanges(Document document)
        {
            // Unchanged documents pass without a prompt.
            if (!document.Changed)
            {
                return true;
            }

            FileType fileType = GetFileType(document.GetType());
            // Documents without a path are named "(untitled)" in the prompt.
            string fileName = string.IsNullOrEmpty(document.Path) ? "(untitled)" : Path.GetFileName(document.Path);
            string message = string.Format("The {0} file {1} has changed. Do you want to save it?",
                fileType.Description.ToLower(), fileName);
            switch (MessageBox.Show(message, "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                // Cancel stops the calling operation; No lets it proceed without saving.
                case DialogResult.Cancel:
                    return false;

                case DialogResult.No:
                    return true;

                // Yes saves; for an untitled document this opens the Save As dialog, and
                // cancelling it returns false.
                case DialogResult.Yes:
                default:
                    return Save(document);
            }
        }
    }
}
