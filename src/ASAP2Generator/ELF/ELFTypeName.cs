using System;

namespace ASAP2Generator.ELF
{
  /// <summary>
  /// Represents name for node type (with unique Index) but not type itself
  /// </summary>
  public class ELFTypeName
  {
    /// <summary>
    /// Index identifies this name entry. UnderlyingTypeIndex refers to the type node. Both are 0
    /// until set.
    /// </summary>
    private uint index;
    private string name;
    private uint underlyingTypeIndex;

    public uint Index
    {
      get
      {
        return index;
      }

      set
      {
        index = value;
      }
    }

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

    /// <summary>
    /// Index of node id type itself
    /// </summary>
    public uint UnderlyingTypeIndex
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
  }
}
