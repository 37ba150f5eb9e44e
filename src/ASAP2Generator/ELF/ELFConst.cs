/*
 * Pairs an index with the index of an underlying type, both unsigned numbers; the class does no
 * lookup of its own, so resolving UnderlyingTypeIndex to a type is left to its users.
 */
using System;

namespace ASAP2Generator.ELF
{
    public class ELFConst
    {
        /// <summary>
        /// Internal rather than private, so code in the same assembly can write it without going
        /// through Index.
        /// </summary>
        internal uint index;

        private uint underlyingTypeIndex;
        public uint Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
            }
        }

        public uint UnderlyingTypeIndex
        {
            get
            {
                return this.underlyingTypeIndex;
            }
            set
            {
                this.underlyingTypeIndex = value;
            }
        }
    }
}
