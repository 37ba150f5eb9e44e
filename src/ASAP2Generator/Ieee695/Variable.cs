/*
 * Represents one variable: its name and alias, address, bit offset and bit size, the raw type
 * index and the resolved Type, plus links to its module, a parent variable, child variables and
 * array information. Type is resolved separately from the index, so UnderlyingType copes with a
 * missing type. The copy constructor carries over identity, type and location only.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.Ieee695
{
    public class Variable
    {
        #region Private Member Variables
        private int address;
        private string name;
        private string aliasName;
        private Int32 typeIndex;
        private int addressStartBit;
        private int bitSize;
        private VariableIncludedState included;
        private Type type;
        private Module module;
        private Variable parentVarialbe;
        /// <summary>
        /// Neither constructor creates this list, so it stays null until a caller assigns one.
        /// </summary>
        public List<Variable> childVariables;
        /// <summary>
        /// Both constructors reset this counter to zero.
        /// </summary>
        private Int32 variableIncludeNum;
        public arrayInfo ArrayInformation;
        #endregion

        #region Class Constructors
        /// <summary>
        /// Copies name, alias, type index, type, address and module; bit offset, bit size,
        /// Included, parent, children and ArrayInformation keep their defaults, and the include
        /// counter restarts at zero.
        /// </summary>
        public Variable(Variable variable)
        {
            Name = variable.Name;
            AliasName = variable.AliasName;
            typeIndex = variable.typeIndex;
            Type = variable.Type;
            Address = variable.Address;
            Module = variable.Module;
            variableIncludeNum = 0;
        }

        /// <summary>
        /// Index is the raw type index; Type stays null until a caller assigns it, so
        /// UnderlyingType returns null until then.
        /// </summary>
        public Variable(string name, int Index)
        {
            Name = name;
            typeIndex = Index;
            variableIncludeNum = 0;
        }
        #endregion

        #region Public Properties
        public VariableIncludedState Included
        {
            get { return included; }
            set { included = value; }
        }

        public Int32 VariableIncludeNum
        {
            get { return variableIncludeNum; }
            set { variableIncludeNum = value; }
        }

        public Variable ParentVarialbe
        {
            get { return parentVarialbe; }
            set { parentVarialbe = value; }
        }

        public string AliasName
        {
            get { return aliasName; }
            set { aliasName = value; }
        }

        public Module Module
        {
            get { return module; }
            set { module = value; }
        }

        public int Address
        {
            get { return address; }
            set { address = value; }
        }

        public int AddressStartBit
        {
            get { return addressStartBit; }
            set
            {
                if (addressStartBit == value)
                    return;
                
                addressStartBit = value;
            }
        }

        public int BitSize
        {
            get { return bitSize; }
            set
            {
                if (bitSize == value)
                    return;
                
                bitSize = value;
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal Int32 TypeIndex
        {
            get { return typeIndex; }
            set { typeIndex = value; }
        }

        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// A variable without an assigned Type yields null here instead of throwing; otherwise the
        /// type's own GetUnderlyingType decides the result.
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
        #endregion

        /// <summary>
        /// Per-element data for array members: the array's name, this element's index and the
        /// bound, whether the element is included, and free-text association information.
        /// </summary>
        public class arrayInfo
        {
            public string arrayName;
            public int index;
            public int bound;
            public bool included;
            public string associationInfo;
        }
    }
}
