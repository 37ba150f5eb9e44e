using System;
using System.IO;

namespace ASAP2Generator
{
    /// <summary>
    /// Helpers that the windows and the builder share: file names shown in the symbol tree, and the
    /// limits and bit masks that a data type or a bit field allows.
    /// </summary>
    public static class FormFunction
    {
        public static string ExtractFileName(string path)
        {
            return Path.GetFileName(path);
        }

        /// <summary>
        /// The mask of every bit of the type: 0xFF, 0xFFFF, or -1 (all 32 bits) for the long and
        /// floating types, which the generator leaves out of the A2L.
        /// </summary>
        public static int GetBitMask(DataType dataType)
        {
            int size = GetBitSize(dataType);
            return size >= 32 ? -1 : (1 << size) - 1;
        }

        /// <summary>
        /// The mask of a bit field of bitSize bits starting at startBit; the start is taken modulo
        /// the type's size. Example: UBYTE, start 10, size 3 gives 0x1C.
        /// </summary>
        public static int GetBitMask(DataType dataType, int startBit, int bitSize)
        {
            int mask = bitSize >= 32 ? -1 : (1 << bitSize) - 1;
            return mask << (startBit % GetBitSize(dataType));
        }

        public static double GetLowerLimit(DataType dataType)
        {
            return Item.GetLowerLimit(dataType);
        }

        public static double GetUpperLimit(DataType dataType)
        {
            return Item.GetUpperLimit(dataType);
        }

        /// <summary>
        /// A signed bit field of n bits starts at -2^(n-1); an unsigned one at 0.
        /// </summary>
        public static double GetLowerLimit(DataType dataType, int bitSize)
        {
            return IsSigned(dataType) ? -Math.Pow(2, bitSize - 1) : 0.0;
        }

        /// <summary>
        /// A signed bit field of n bits ends at 2^(n-1) - 1; an unsigned one at 2^n - 1.
        /// </summary>
        public static double GetUpperLimit(DataType dataType, int bitSize)
        {
            return (IsSigned(dataType) ? Math.Pow(2, bitSize - 1) : Math.Pow(2, bitSize)) - 1;
        }

        private static bool IsSigned(DataType dataType)
        {
            return dataType == DataType.SBYTE || dataType == DataType.SWORD || dataType == DataType.SLONG;
        }

        private static int GetBitSize(DataType dataType)
        {
            switch (dataType)
            {
                case DataType.UBYTE:
                case DataType.SBYTE:
                    return 8;
                case DataType.UWORD:
                case DataType.SWORD:
                    return 16;
                case DataType.FLOAT64_IEEE:
                    return 64;
                default:
                    return 32;
            }
        }
    }
}
