/*
 * Reads length-prefixed records from a BinaryScanner that the blocks share. The base GetInfo skips
 * the body of a whole record, and the subclasses RL, HS and DLN inherit that behaviour unchanged.
 */
using GarraLix.IO;

using System;
using System.Linq;
using System.Text;

namespace ASAP2Generator.SoftuneAbsParse
{
  class InfoBlock
  {
    protected BinaryScanner scanner;
    
    public InfoBlock(BinaryScanner scanner)
    {
      this.scanner = scanner;
    }

    public virtual bool GetInfo()
    {
      int recordLength = GetRecordLength();

      // The body after the two length bytes is taken as recordLength - 4 bytes. A length of 4 or
      // less skips nothing before the checksum byte is read.
      if (recordLength - 4 > 0)
      {
        scanner.Index = scanner.Index + recordLength - 4;
      }

      GetCheckSum();

      return true;
    }

    protected int GetRecordLength()
    {
      byte[] recordLength = scanner.Get(2);

      // The length is big-endian, so bytes 0x00 0x1A give 26.
      return (recordLength[0] << 8) + recordLength[1];
    }

    protected int GetCheckSum()
    {
      return scanner.Get();
    }

    /// <summary>
    /// size is in bytes
    /// </summary>
    protected int GetNumber(int size)
    {
      byte[] data = scanner.Get(size);

      int ret = 0;

      // The last byte is the least significant, so size 2 with bytes 0x12 0x34 yields 0x1234.
      for (int i = size - 1; i >= 0; --i)
      {
        ret += data[i] << ((size - i - 1) * 8);
      }

      return ret;
    }

    protected string GetString()
    {
      int length = scanner.Get();

      StringBuilder sb = new StringBuilder(length);

      for (; length-- > 0; )
      {
        sb.Append((char)scanner.Get());
      }

      return sb.ToString();
    }
  }

  class RL : InfoBlock
  {
    public RL(BinaryScanner scanner)
      : base(scanner)
    {
    }
  }

  class HS : InfoBlock
  {
    public HS(BinaryScanner scanner)
      : base(scanner)
    {
    }
  }

  class DLN : InfoBlock
  {
    public DLN(BinaryScanner scanner)
      : base(scanner)
    {
    }
  }
}
