/*
 * Models an enumeration taken from ELF data. ELFEnumration carries an index, a byte size and a
 * name, plus a list of ELFEnumConstant name and value pairs. Constant values are signed 32-bit, so
 * an enumerator outside the int range can't be held as is.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.ELF
{
    public class ELFEnumConstant
    {

        private string name;

        /// <summary>
        /// A signed int, so an unsigned enumerator above int.MaxValue would have to be narrowed
        /// before it is stored.
        /// </summary>
        private int value;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
    public class ELFEnumration
    {
        // ELF输出数组序号
        private uint index;

        //A2l输出数字
        private uint byteSize;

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

        /// <summary>
        /// Nothing checks ByteSize against the values in EnumConstants; it is stored as given.
        /// </summary>
        public uint ByteSize
        {
            get
            {
                return this.byteSize;
            }
            set
            {
                this.byteSize = value;
            }
        }

        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so constants can be appended at once without a null check;
        /// assigning null through EnumConstants removes that guarantee.
        /// </summary>
        private System.Collections.Generic.List<ELFEnumConstant> enumConstants = new System.Collections.Generic.List<ELFEnumConstant>();

        public System.Collections.Generic.List<ELFEnumConstant> EnumConstants
        {
            get
            {
                return this.enumConstants;
            }
            set
            {
                this.enumConstants = value;
            }
        }
    }
}
