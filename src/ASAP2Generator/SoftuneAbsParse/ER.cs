/*
 * Adds nothing to InfoBlock beyond passing the scanner to its constructor.
 */
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    class ER : InfoBlock
    {
        public ER(BinaryScanner scanner) : base(scanner)
        {
        }
    }
}
