/*
 * Represents a named alias of another type, resolved in two steps. Construction stores the
 * underlying type's index, and Link turns that index into a Type reference. GetUnderlyingType then
 * follows the chain of aliases down to its end.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.Ieee695
{
    public class TypeName : Type
    {
        private Type underlyingType = null;
        private int underlyingTypeIndex;

        public TypeName(string name, int underlyingTypeIndex)
            : base(name)
        {
            this.underlyingTypeIndex = underlyingTypeIndex;
        }

        /// <summary>
        /// Uses the base parameterless constructor and leaves the index at 0 and the target at
        /// null.
        /// </summary>
        public TypeName()
        {
        }

        public Type UnderlyingType
        {
            get
            {
                return underlyingType;
            }
            set
            {
                underlyingType = value;
            }
        }

        public int UnderlyingTypeIndex
        {
            get
            {
                return underlyingTypeIndex;
            }
            set
            {
                underlyingTypeIndex = value;
            }
        }

        internal override void Link(Dictionary<int, Type> types)
        {
            underlyingType = LinkType(underlyingTypeIndex, types);
        }

        /// <summary>
        /// Recurses through chained aliases: if A aliases B and B aliases a basic type T, A asks B,
        /// B asks T, and T's own GetUnderlyingType result is returned. The result is null while
        /// underlyingType is still null, for example before Link.
        /// </summary>
        public override Type GetUnderlyingType()
        {
            if (underlyingType == null)
            {
                return null;
            }

            return underlyingType.GetUnderlyingType();
        }
    }
}
