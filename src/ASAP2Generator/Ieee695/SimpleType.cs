/*
 * Describes a scalar Type by its byte size, its Format and whether it is signed. The name goes to
 * the base Type, and each value set in the constructor can later be changed through its property.
 */
using System;

namespace ASAP2Generator.Ieee695
{
  public class SimpleType : Type
  {
    private int size;
    private Format format;
    private bool signed;

    public SimpleType(string name, int size, Format format, bool signed): base(name)
    {
      this.size = size;
      this.format = format;
      this.signed = signed;
    }

    public int Size
    {
      get
      {
        return size;
      }

      set
      {
        size = value;
      }
    }

    public Format Format
    {
      get
      {
        return format;
      }

      set
      {
        format = value;
      }
    }

    public bool Signed
    {
      get
      {
        return signed;
      }

      set
      {
        signed = value;
      }
    }
  }

}
