/*
 * Decodes byte-level tokens from a BinaryScanner stream. The Is* properties look at the current
 * byte without consuming it. The Get* methods consume bytes and throw SyntaxError on a malformed
 * token, giving the hex offset of the byte at fault.
 */
using GarraLix.IO;

using System;
using System.Linq;
using System.Text;

namespace ASAP2Generator.Ieee695
{
  public class Lexer
  {
    private BinaryScanner scanner;

    public Lexer(BinaryScanner scanner)
    {
      this.scanner = scanner;
    }

    public BinaryScanner Scanner
    {
      get { return scanner; }
    }

    public bool IsEnd
    {
      get
      {
        return scanner.End;
      }
    }

    public bool IsLetter
    {
      get
      {
        byte c = scanner.Current;

        // A letter byte has its top three bits set to 110, so bytes 0xC0 through 0xDF qualify.
        return (c & (7 << 5)) == (6 << 5);
      }
    }

    public bool IsNumber
    {
      get
      {
        byte c = scanner.Current;

        // True for a small literal below 0x80 or a length prefix 0x80 through 0x8F, the two forms
        // GetNumber accepts.
        return ((c & 0x80) < 0x80) || ((c & 0xF0) == 0x80);
      }
    }

    public bool IsStandardIdentifier
    {
      get
      {
        return IsLetter;
      }
    }

    public bool IsString
    {
      get
      {
        byte c = scanner.Current;

        // Only tests that the byte can be a length prefix below 0x80; the characters that follow
        // are not checked.
        return c < 0x80;
      }
    }

    public byte[] GetBytes(int size)
    {
      return scanner.Get(size);
    }

    public int GetCommand()
    {
      byte c = scanner.Get();

      // Command bytes have their top three bits set to 111, that is 0xE0 through 0xFF.
      if ((c & (7 << 5)) != (7 << 5))
      {
        // scanner.Index - 1 is the offset of the byte just consumed.
        throw new SyntaxError(string.Format("Expected a standard command at offset {0:X8}", scanner.Index - 1));
      }

      int command = c & ((1 << 5) - 1);

      // The low five bits give the command, and only 0 to 25 pass, so 0xE4 yields 4 while 0xFA
      // (26) throws.
      if (command > 23 && command != 24 && command != 25)
      {
        throw new SyntaxError(string.Format("Standard command number ({0}) out of range at offset {1:X8}", 
          command, scanner.Index - 1));
      }

      return command;
    }

    public string GetIdentifier()
    {
      return GetString();
    }

    public byte[] GetLoadConstant()
    {
      byte c = scanner.Get();

      // A byte below 0x80 counts the raw bytes that follow, and a count of zero yields an empty
      // array.
      if (c >= 0x80)
      {
        throw new SyntaxError(string.Format("Expected a load constant at offset {0:X8}", scanner.Index - 1));
      }

      byte[] v = new byte[c];

      for (int i = 0; i < c; ++i)
      {
        v[i] = scanner.Get();
      }

      return v;
    }

    public int GetNumber()
    {
      byte c = scanner.Get();

      // A byte below 0x80 is the value itself.
      if (c < 0x80)
      {
        return c;
      }

      if ((c & 0xF0) != 0x80)
      {
        throw new SyntaxError(string.Format("Expected a hex number at offset {0:X8}", scanner.Index - 1));
      }

      // Otherwise the low nibble gives how many big-endian bytes follow, from 1 to 4, so 0x82 0x01
      // 0x00 gives 256.
      int size = c & ((1 << 4) - 1);

      if (size == 0 || size > 4)
      {
        throw new SyntaxError(string.Format("Hex number size ({0}) out of range at offset {1:X8}", size, scanner.Index - 1));
      }

      int value = 0;

      while (size-- > 0)
      {
        value = value << 8 | scanner.Get();
      }

      return value;
    }

    public string GetStandardIdentifier()
    {
      char l = GetLetter();

      // An optional number byte below 0x80 is appended in decimal, so bytes 0xC1 0x05 give "A5";
      // without it the letter stands alone.
      if (scanner.Current < 0x80)
      {
        return string.Format("{0}{1}", l, scanner.Get());
      }

      return Convert.ToString(l);
    }

    public char GetLetter()
    {
      byte c = scanner.Get();

      if ((c & (7 << 5)) != (6 << 5))
      {
        throw new SyntaxError(string.Format("Expected a letter at offset {0:X8}", scanner.Index - 1));
      }

      int index = c & ((1 << 5) - 1);

      if (index < 1 || index > 26)
      {
        throw new SyntaxError(string.Format("Letter index ({0}) out of range at offset {1:X8}", index, scanner.Index - 1));
      }

      // Index 1 maps to 'A' and 26 maps to 'Z', so 0xC3 gives 'C'.
      return (char)(index + 'A' - 1);
    }

    public string GetString()
    {
      // The first byte is the length, so a string holds at most 255 characters, and each byte
      // becomes the char with the same code.
      int length = scanner.Get();

      StringBuilder sb = new StringBuilder(length);

      for (; length-- > 0; )
      {
        sb.Append((char)scanner.Get());
      }

      return sb.ToString();
    }
  }
}
