namespace ASAP2Generator.Ieee695
{
    /// <summary>
    /// Whether an aggregate's members share storage (Union) or follow one another (Struct).
    /// </summary>
    public enum AggregateType
    {
        Struct,
        Union
    }

    /// <summary>
    /// How a simple type's bits are read.
    /// </summary>
    public enum Format
    {
        Integer,
        FloatingPoint
    }

    public enum TypeQualifierKind
    {
        Const,
        Volatile,
        MemorySpace
    }

    /// <summary>
    /// How much of a symbol the project uses. The value is also the symbol tree's state image
    /// index; arrays whose elements are in use add 3 to it.
    /// </summary>
    public enum VariableIncludedState
    {
        NONE_INCLUDED = 0,
        PART_INCLUDED = 1,
        ALL_INCLUDED = 2
    }
}
