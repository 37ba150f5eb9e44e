using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    /// <summary>
    /// debug type definition: adds no parsing of its own, so the base GetInfo skips the record.
    /// </summary>
    class DTD : InfoBlock
    {
        public DTD(BinaryScanner scanner) : base(scanner)
        {
        }
    }
}
