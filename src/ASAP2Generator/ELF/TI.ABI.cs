/*
 * Holds two type indices with public get/set accessors; Index can also be set directly through its
 * internal field by code in the same assembly.
 */
using GarraLix.IO;

namespace ASAP2Generator.ELF
{
    public class TIFarType
    {
        internal uint index;
        private uint underlyingTypeIndex;

        public uint Index
        {
            get { return index; }
            set { index = value; }
        }

        public uint UnderlyingTypeIndex
        {
            get { return underlyingTypeIndex; }
            set { underlyingTypeIndex = value; }
        }
    }

}
