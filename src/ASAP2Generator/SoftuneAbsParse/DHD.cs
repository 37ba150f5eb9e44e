using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    /// <summary>
    /// debug header: adds no parsing of its own, so the base GetInfo skips the record.
    /// </summary>
    class DHD : InfoBlock
    {
        public DHD(BinaryScanner scanner) : base(scanner)
        {
        }
    }
}
