/*
 * Reads a record whose length must be four and whose checksum must equal 0x33, then has the owning
 * DSY run RemvoeVariableFromModule; either failed check throws SoftuneException before the DSY is
 * touched.
 */
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    class DPT : InfoBlock
    {
        private DSY theDSY;

        public DPT(DSY theDSY, BinaryScanner scanner) : base(scanner)
        {
            this.theDSY = theDSY;
        }

        public override bool GetInfo()
        {
            int recordLen = GetRecordLength();
            if (4 != recordLen)
                throw new SoftuneException(string.Format("Fail to Load Point Information!"));

            if (0x33 != GetCheckSum())
                throw new SoftuneException(string.Format("Fail to Load Point Information!"));
            theDSY.RemvoeVariableFromModule();
            return true;
        }
    }
}
