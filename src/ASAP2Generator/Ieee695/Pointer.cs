/*
 * Represents a pointer type that is resolved in two steps. The constructor keeps only the target's
 * numeric index, and Link later turns that index into a Type by using the table of all types.
 * PointerTarget stays null until Link has run.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.Ieee695
{
    public class Pointer : Type
    {
        private Type pointerTarget = null;
        private int pointerTargetIndex;

        public Pointer(string name, int pointerTargetIndex)
            : base(name)
        {
            this.pointerTargetIndex = pointerTargetIndex;
        }

        public Type PointerTarget
        {
            get
            {
                return pointerTarget;
            }
            set
            {
                pointerTarget = value;
            }
        }

        public int PointerTargetIndex
        {
            get
            {
                return pointerTargetIndex;
            }
            set
            {
                pointerTargetIndex = value;
            }
        }

        /// <summary>
        /// Must run once every type is in the dictionary, because the target may appear later in
        /// the table than the pointer; how a missing index is handled depends on the inherited
        /// LinkType.
        /// </summary>
        internal override void Link(Dictionary<int, Type> types)
        {
            pointerTarget = LinkType(pointerTargetIndex, types);
        }
    }
}
