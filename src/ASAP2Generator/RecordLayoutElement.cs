/*
 * Holds serializable record layout entries. Each entry has a Position, and the axis points variant
 * adds its data type, index order and address type.
 */
using System;

namespace ASAP2Generator
{
  [Serializable()]
  public class RecordLayoutElement
  {
    /// <summary>
    /// Position starts at 1 rather than 0 until a caller sets it.
    /// </summary>
    private int position = 1;

    public int Position
    {
      get
      {
        return position;
      }

      set
      {
        position = value;
      }
    }
  }

  [Serializable()]
  public class AxisPointsXyzRecordLayoutElement : RecordLayoutElement
  {
    private DataType dataType;
    private IndexOrder indexOrder;
    private AddressType addressType;

    public DataType DataType
    {
      get
      {
        return dataType;
      }

      set
      {
        dataType = value;
      }
    }

    public IndexOrder IndexOrder
    {
      get
      {
        return indexOrder;
      }

      set
      {
        indexOrder = value;
      }
    }

    public AddressType AddressType
    {
      get
      {
        return addressType;
      }

      set
      {
        addressType = value;
      }
    }
  }
}
