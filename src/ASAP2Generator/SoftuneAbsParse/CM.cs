using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    /// <summary>
    /// comment: adds no parsing of its own, so the base GetInfo skips the record.
    /// </summary>
    class CM : InfoBlock
    {
        public CM(BinaryScanner scanner) : base(scanner)
        {
        }
    }
}
