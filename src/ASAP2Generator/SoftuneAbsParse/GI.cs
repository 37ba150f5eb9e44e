using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    /// <summary>
    /// get system info
    /// </summary>
    class GI : InfoBlock
    {
        /// <summary>
        /// Adds no parsing of its own; all reading is left to InfoBlock.
        /// </summary>
        public GI(BinaryScanner scanner) : base(scanner) { }

    }
}
