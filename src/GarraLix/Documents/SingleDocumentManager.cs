using System;
using System.IO;
using System.Windows.Forms;
using ASAP2Generator;

namespace GarraLix.Documents
{
    /// <summary>
    /// Provides document management for an application that allows only one document
    /// per window.
    /// </summary>
    public class SingleDocumentManager : DocumentManager
    {
        private Document document;
        private FileType fileType;

        /// <summary>
        /// Initializes a new instance of the SingleDocumentManager class.
        /// </summary>
        /// <param name="parentForm">The parent form for any windows created by the document manager.</param>
        /// <param name="fileType">The document manager's file type.</param>
        public SingleDocumentManager(Form parentForm, FileType fileType)
            : base(parentForm)
        {
            this.fileType = fileType;
        }

        /// <summary>
        /// Closes the document form, prompting the user to save changes if
        /// needed.
        /// </summary>
        /// <returns>True if the document form was closed; false if the user cancelled the operation.</returns>
        /// <remarks>If the current document has changes, the user will be shown a prompt to save changes. 
        /// The operation will be cancelled if the user selects the Cancel option or does not save changes
        /// successfully.</remarks>
        public bool Close()
        {
            // The document is kept when the user cancels or the save fails.
            if (SaveChanges())
            {
                // The form is closed before the reference is dropped; a document without a form is
                // simply released.
                if (document != null && document.Form != null)
                {
                    document.Form.Close();
                }
                document = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates that the application is exiting.
        /// </summary>
        /// <returns>True if the document manager allows the application to exit; otherwise false.</returns>
        /// <remarks>If the current document has changes, the user will be shown a prompt to save changes
        /// before exiting.</remarks>
        public override bool Exit()
        {
            // Exit does not close the form; it only asks to save pending changes.
            return SaveChanges();
        }

        /// <summary>
        /// Shows an Open From dialog and opens a document.
        /// </summary>
        /// <returns>The document that was opened.</returns>
        public override Document Open()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = string.Format("Open {0}", fileType.Description);
                dialog.Filter = string.Format("{0}|{1}", fileType.GetFileFilter(), AllFilesFilter);
                string path = ASAP2Generator.OperateRegistry.ReadA2lRegistryValue("ProjectDirectory");
                if (string.IsNullOrEmpty(path))
                {
                    dialog.InitialDirectory = "c:\\";
                }
                else
                {
                    dialog.InitialDirectory = path;
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // After a successful Close the document is null, so Open(path) does not prompt
                    // a second time.
                    Close();
                    return Open(dialog.FileName);
                }
            }

            return null;
        }

        /// <summary>
        /// Opens the document with the specified file name.
        /// </summary>
        /// <param name="path">The path of the document to open.</param>
        /// <returns>The newly opened document.</returns>
        public Document Open(string path)
        {
            if (SaveChanges())
            {
                try
                {
                    document = fileType.Open(path);
                    document.Path = path;
                    document.Form = CreateForm(fileType, document);
                    // The registry keeps the path only after the document is read and its form
                    // created.
                    ASAP2Generator.OperateRegistry.WriteA2lRegistryValue("ProjectDirectory", path);
                    return document;
                }
                catch (Exception ex)
                {
                    // On failure the error is shown, an empty document replaces it and null is
                    // returned.
                    ShowError("Open", ex.Message);
                    New();
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a new document using the documents file type.
        /// </summary>
        /// <returns>True if the document was crated successfully; otherwise false.</returns>
        public bool New()
        {
            // Returns false when the user cancels the save prompt or the file type creates no
            // document.
            if (Close())
            {
                document = fileType.CreateDocument();
                if (document != null)
                {
                    document.Form = CreateForm(fileType, document);
                    return true;
                }
            }
            return false;
        }

        private bool SaveChanges()
        {
            // With no open document there is nothing to lose, so callers may proceed.
            if (document == null)
            {
                return true;
            }

            return SaveChanges(document);
        }

        /// <summary>
        /// Saves the current document.
        /// </summary>
        /// <returns>True if the document was saved; otherwise false.</returns>
        public bool Save()
        {
            if (document == null)
            {
                // Save and SaveAs need an open document and throw otherwise.
                throw new InvalidOperationException("No document to save");
            }
            return Save(document);
        }

        /// <summary>
        /// Saves the current document, prompting the user for the path.
        /// </summary>
        /// <returns>True if the document was saved; otherwise false.</returns>
        public bool SaveAs()
        {
            if (document == null)
            {
                throw new InvalidOperationException("No document to save");
            }
            return SaveAs(document);
        }

        /// <summary>
        /// Both overloads ignore their argument and return the single file type given to the
        /// constructor.
        /// </summary>
        protected override FileType GetFileType(Type documentType)
        {
            return fileType;
        }

        protected override FileType GetFileType(string fileExtension)
        {
            return fileType;
        }
    }
}
