using System;
using GarraLix.IO;
using System.Windows.Forms;

namespace ASAP2Generator.SoftuneAbsParse
{
    //Memory Bank Definition Block                             (start 0x24)
    internal class DFN : InfoBlock
    {
        /// <summary>
        /// Adds nothing to InfoBlock and only hands the scanner to the base.
        /// </summary>
        public DFN(BinaryScanner scanner) : base(scanner)
        {

        }
    }
}
