using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    /// <summary>
    /// segment information: adds no parsing of its own, so the base GetInfo skips the record.
    /// </summary>
    class SG : InfoBlock
    {
        public SG(BinaryScanner scanner) : base(scanner)
        {
        }
    }
}
