/*
 * Represents a named type entry carrying a TypeQualifierKind, stored at construction and readable
 * or replaceable afterwards through Kind.
 */
using System;

namespace ASAP2Generator.Ieee695
{
    public class TypeQualifier : Type
    {
        private TypeQualifierKind kind;

        public TypeQualifier(string name, TypeQualifierKind kind) :base(name)
        {
            this.kind = kind;
        }
        public TypeQualifierKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }
    }
}
