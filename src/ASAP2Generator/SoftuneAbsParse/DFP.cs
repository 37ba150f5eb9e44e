using System.IO;
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    /// <summary>
    /// Debug File Definition
    /// </summary>
    class DFP : InfoBlock
    {
        /// <summary>
        /// Adds no parsing of its own; all reading is left to InfoBlock.
        /// </summary>
        public DFP(BinaryScanner scanner) : base(scanner) { } 
    }
}
