/*
 * Carries one variable's details: its name, an unsigned 32-bit address, a type index and a
 * variable number, all settable and defaulting to null or zero.
 */
using System;

namespace ASAP2Generator.ELF
{
    public class ElfVariableInfo
    {
        private string name;
        private UInt32 address;
        private UInt32 typeIndex;
        private UInt32 variableNumber;
        public string Name { get { return name; } set { name = value; } }
        public UInt32 Address { get { return address; } set { address = value; } }
        public UInt32 TypeIndex { get { return typeIndex; } set { typeIndex = value; } }
        public UInt32 VariableNumber { get { return variableNumber; } set { variableNumber = value; } }
    }
}
