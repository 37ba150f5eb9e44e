/*
 * Holds the data for one aggregate member: its name, owning Module, type index and resolved Type,
 * a byte offset, an absolute address, and a bit size and bit offset. Every property is a plain
 * get/set with no checks, so callers may fill values in any order, and any value they do not set
 * stays at its default.
 */
using System;

namespace ASAP2Generator.Ieee695
{
    public class AggregateMember
    {
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        private Module module;
        public Module Module
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
            }
        }

        private int typeIndex;
        public int TypeIndex
        {
            get
            {
                return typeIndex;
            }
            set
            {
                typeIndex = value;
            }
        }

        private Type type;
        public Type Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        private int offset;
        public int Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }

        private int absoluteAddress;
        public int AbsoluteAddress
        {
            get
            {
                return absoluteAddress;
            }
            set
            {
                absoluteAddress = value;
            }
        }

        private int bitSize;
        public int BitSize
        {
            get
            {
                return bitSize;
            }
            set
            {
                bitSize = value;
            }
        }

        private int bitOffset;
        public int BitOffset
        {
            get
            {
                return bitOffset;
            }
            set
            {
                bitOffset = value;
            }
        }


        public AggregateMember() { }

        /// <summary>
        /// Sets five of the values. Offset, BitSize and BitOffset stay at 0 until the caller
        /// assigns them through their properties.
        /// </summary>
        public AggregateMember(Module module, Type type, string name, int typeid, int address)
        {
            this.Module = module;
            this.Type = type;
            this.Name = name;
            this.TypeIndex = typeid;
            this.AbsoluteAddress = address;
        }

        /// <summary>
        /// Returns null while no Type is assigned, so it can be read before the type is resolved.
        /// Otherwise it asks the assigned Type for its underlying type.
        /// </summary>
        public Type UnderlyingType
        {
            get
            {
                if (type == null)
                    return null;
                return type.GetUnderlyingType();
            }
        }
    }
}
