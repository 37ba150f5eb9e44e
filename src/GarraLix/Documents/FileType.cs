/*
 * Describes one registered file type: the Document and Form classes it instantiates, its extension
 * and description, and the file-dialog filter built from them. Subclasses supply Open and Save.
 */
using System;
using System.Windows.Forms;

namespace GarraLix.Documents {
	/// <summary>
	/// The abstract base class for any registered file-types in the
	/// system.
	/// </summary>
	public abstract class FileType
	{
		private string description;
		private Type documentType;
		private string fileExtension = "*";
		private Type formType = null;

		public abstract Document Open(string path);
		public abstract void Save(Document document, string path);

		public FileType(Type documentType, Type formType, string fileExtension, string description)
		{
			this.documentType = documentType;
			this.formType = formType;
			this.fileExtension = fileExtension;
			this.description = description;
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		
		public Type DocumentType
		{
			get { return documentType; }
			set { documentType = value; }
		}

		public Type FormType
		{
			get { return formType; }
			set { formType = value; }
		}
		
		public string FileExtension
		{
			get { return fileExtension; }
			set { fileExtension = value; }
		}
		
		/// <summary>
		/// documentType needs a public parameterless constructor; a created object that is not a
		/// Document yields null.
		/// </summary>
		public virtual Document CreateDocument()
		{
			return Activator.CreateInstance(documentType) as Document;
		}

		/// <summary>
		/// Returns null when no form type is registered or when the created object is not a Form.
		/// </summary>
		public virtual Form CreateForm()
		{
			if (formType == null)
			{
				return null;
			}
			return Activator.CreateInstance(formType) as Form;
		}

		/// <summary>
		/// Example: description Text and extension txt give Text files (*.txt)|*.txt.
		/// </summary>
		public virtual string GetFileFilter()
		{
			return String.Format("{0} files (*.{1})|*.{1}", description, fileExtension);
		}

		public virtual Document New()
		{
			return CreateDocument();
		}
	}
}
