using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GarraLix.Documents
{
	/// <summary>
	/// The file type for serializable xml documents.
	/// </summary>
	public class XmlFileType : FileType
	{
		/// <summary>
		/// Created on first use and then reused, because building an XmlSerializer for a type is
		/// costly.
		/// </summary>
		private XmlSerializer serializer = null;

		public XmlFileType(Type documentType, Type formType, string fileExtension, string description) : base(documentType, formType, fileExtension, description)
		{
		}

		/// <summary>
		/// Opens a file.
		/// </summary>
		/// <param name="path">The name of the file to open.</param>
		/// <returns>The document contain in the file</returns>
		public override Document Open(string path)
		{
			using( Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read) )
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// A file that contains a DTD is rejected with an XmlException, and no external
				// resources are resolved while reading.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using ( XmlReader reader = XmlReader.Create(stream, settings) )
				{
					// Returns null when the root deserializes to a type that is not a Document.
					return GetSerializer().Deserialize(reader) as Document;
				}
			}
		}


		/// <summary>
		/// Saves a document to a file.
		/// </summary>
		/// <param name="document">The document to save.</param>
		/// <param name="path">The path of the file to save.</param>
		public override void Save(Document document, string path)
		{
			// FileMode.Create truncates any existing file before the document is written.
			using ( Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write) )
			{
				GetSerializer().Serialize(stream, document);	
			}
		}



		/// <summary>
		/// Gets the serializer used by this file type.
		/// </summary>
		protected XmlSerializer GetSerializer()
		{
			if ( serializer == null )
			{
				serializer = new XmlSerializer(DocumentType);
			}
            
			return serializer;
		}
	}
}
