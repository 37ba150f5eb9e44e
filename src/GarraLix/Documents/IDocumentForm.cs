namespace GarraLix.Documents
{
    /// <summary>
    /// A form that shows a document; the document manager hands the document in.
    /// </summary>
    public interface IDocumentForm
    {
        Document Document { get; set; }
    }
}
