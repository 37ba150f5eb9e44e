using System.Collections.Generic;
using GarraLix.IO;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator.SoftuneAbsParse
{
    /// <summary>
    /// Unit record. Units are numbered 0, 1, 2... in the order they are read; each gets a Module
    /// named after the unit and a segment address table, which the following SC records fill and
    /// a DUN record with the same number makes current.
    /// </summary>
    internal class UN : InfoBlock
    {
        private Dictionary<int, Dictionary<int, int>> addressDict;
        private Dictionary<string, Module> modules;
        private Dictionary<int, int> segAddressDict = new Dictionary<int, int>();
        private string unitName;

        /// <summary>
        /// The dictionaries are the ones HD created, so an HD with units must come first.
        /// </summary>
        public UN(Dictionary<int, Dictionary<int, int>> addressDict, Dictionary<string, Module> modules, BinaryScanner scanner)
            : base(scanner)
        {
            this.addressDict = addressDict;
            this.modules = modules;
        }

        public override bool GetInfo()
        {
            int recordLength = GetRecordLength();
            if (recordLength > 4)
            {
                unitName = GetString();
            }
            GetCheckSum();

            int unitNo = addressDict.Count;
            addressDict[unitNo] = segAddressDict;
            modules[unitNo.ToString()] = new Module(unitName);
            return true;
        }

        public Dictionary<int, int> SegAddressDict
        {
            get { return segAddressDict; }
        }
    }
}
