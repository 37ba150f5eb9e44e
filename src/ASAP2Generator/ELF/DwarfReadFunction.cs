/*
 * Decodes DWARF-style values from a byte buffer starting at a given index. It handles LEB128
 * variable-length integers, zero-terminated strings and fixed 8/16/32/64-bit integers. The
 * variable-length readers report how many bytes they consumed through bytes_read, so the caller
 * can advance its index. The fixed-width readers consume a known size and report nothing.
 * Multi-byte fixed integers are assembled little-endian when ByteOrder.LsbOrder is set and
 * big-endian otherwise, so that flag must match the file before any of them is called.
 */
using System.Text;

namespace ASAP2Generator.ELF
{
    public class DwarfReadFunction
    {
        /// <summary>
        /// Accumulates the low 7 bits of each byte, lowest group first, until a byte arrives
        /// without the 0x80 continuation bit. If bit 0x40 of that last byte is set and fewer than
        /// 32 bits were filled, the result is sign-extended. Example: the single byte 0x7F gives
        /// 127 with shift 7, and ORing in -(1 &lt;&lt; 7) turns it into -1; bytes_read is 1.
        /// </summary>
        public static int read_signed_leb128(byte[] buf,uint start_index, ref uint bytes_read)
        {
            int result = 0;
            int shift = 0;
            int size = 32;
            uint local_bytes_read = 0;
            byte b;
            do
            {
                b = buf[start_index++];
                local_bytes_read ++;
                result |= (b & 0x7f) << shift;
                shift += 7;
            }
            while ((b & 0x80) != 0);

            if (shift < size && (b & 0x40) != 0)
            {
                result |= -(1 << shift);
            }
            bytes_read = local_bytes_read;
            return result;
        }
        /// <summary>
        /// Uses the same 7-bit grouping without sign extension, and the loop also stops at the end
        /// of the buffer. Example: 0xE5 0x8E 0x26 gives 0x65 + (0x0E &lt;&lt; 7) + (0x26 &lt;&lt;
        /// 14) = 624485 with bytes_read 3.
        /// </summary>
        public static uint read_unsigned_leb128(byte[] buf, uint start_index, ref uint bytes_read)
        {
            uint result = 0;
            uint local_bytes_read;
            int shift = 0;
            local_bytes_read = 0;
            while (start_index < buf.Length )
            {
                byte b = buf[start_index++];
                local_bytes_read++;
                result |= (b & 0x7fu) << shift;
                if ((b & 0x80) == 0)
                    break;
                shift += 7;
            }
            bytes_read = local_bytes_read;
            return result;
        }
        /// <summary>
        /// Scans to the zero terminator, and bytes_read counts that terminator, so a string of n
        /// characters reports n + 1. An empty string reports 1 and returns null rather than an
        /// empty string. The text is decoded with Encoding.Default, which depends on the platform.
        /// </summary>
        public static string read_string(byte[] info_ptr, uint start_index,ref uint bytes_read)
        {
            uint local_bytes_read = 1;
            uint string_start = start_index;
            while (info_ptr[start_index ++] != 0)
            {
                local_bytes_read++;
            }
            bytes_read = local_bytes_read;
            if (bytes_read == 1)
                return null;
            return System.Text.Encoding.Default.GetString(info_ptr,(int)string_start ,(int)local_bytes_read -1);
        }
        public static byte get_unsigned_8 (byte[] info_ptr,uint start_index)
        {
            return info_ptr[start_index];
        }
        public static sbyte get_signed_8(byte[] info_ptr, uint start_index)
        { 
            return (sbyte)info_ptr[start_index];
        }
        /// <summary>
        /// In little-endian order byte k is shifted left by 8 * k; in big-endian order the running
        /// value is shifted up and the next byte added. Example: the bytes 0x34 0x12 give 0x1234
        /// when LsbOrder is set and 0x3412 otherwise.
        /// </summary>
        public static ushort get_unsigned_16(byte[] info_ptr,uint start_index)
        {
            ushort u16 = 0;
            int count = 2;
            int index = 0;
            while(count -- >0)
            {
                if (ByteOrder.LsbOrder)
                {
                    u16 =(ushort)( u16 + (info_ptr[start_index ++] << index * 8));
                    index++;
                }
                else
                {
                    u16 =(ushort)((u16 << 8) + info_ptr[start_index++]);
                }
            }
            return u16;
        }
        /// <summary>
        /// Assembles the bytes as get_unsigned_16 does; the cast to short turns a set top bit into
        /// a negative value, so 0xFF 0xFF reads as -1.
        /// </summary>
        public static short get_signed_16(byte[] info_ptr, uint start_index)
        {
            short u16 = 0;
            int count = 2;
            int index = 0;
            while (count-- > 0)
            {
                if (ByteOrder.LsbOrder)
                {
                    u16 = (short)(u16 + (info_ptr[start_index++] << index * 8));
                    index++;
                }
                else
                {
                    u16 = (short)((u16 << 8) + info_ptr[start_index++]);
                }
            }
            return u16;
        }

        /// <summary>
        /// Reuses the signed reader and reinterprets its bits, so 0xFF 0xFF 0xFF 0xFF gives
        /// 4294967295 instead of -1.
        /// </summary>
        public static uint get_unsigned_32(byte[] info_ptr, uint start_index)
        {
            return (uint)get_signed_32(info_ptr, start_index);
        }

        public static int get_signed_32(byte[] info_ptr, uint start_index)
        {
            int u32 = 0;
            int count = 4;
            int index = 0;
            while (count-- > 0)
            {
                if (ByteOrder.LsbOrder)
                {
                    u32 += (info_ptr[start_index ++] << index * 8);
                    index ++;
                }
                else
                {
                    u32 = (u32 << 8) + info_ptr[start_index++];
                }
            }
            return u32;
        }

        /// <summary>
        /// Each byte is widened to ulong before shifting, so shifts of 32 to 56 bits keep all eight
        /// bytes instead of wrapping as an int shift would.
        /// </summary>
        public static ulong get_unsigned_64(byte[] info_ptr, uint start_index)
        {
            ulong u64 = 0;
            int count = 8;
            int index = 0;
            while (count-- > 0)
            {
                if (ByteOrder.LsbOrder)
                {
                    u64 += ((ulong)info_ptr[start_index++] << index * 8);
                    index++;
                }
                else
                {
                    u64 = (u64 << 8) + info_ptr[start_index++];
                }
            }
            return u64;
        }
        /// <summary>
        /// Widens each byte to long before shifting, for the same reason as get_unsigned_64; a set
        /// top bit in the most significant byte makes the result negative.
        /// </summary>
        public static long get_signed_64(byte[] info_ptr, uint start_index)
        {
            long u64 = 0;
            int count = 8;
            int index = 0;
            while (count-- > 0)
            {
                if (ByteOrder.LsbOrder)
                {
                    u64 = u64 + ((long)info_ptr[start_index++] << index * 8) ;
                    index++;
                }
                else
                {
                    u64 = u64 << 8 | info_ptr[start_index++];
                }
            }
            return u64;
        }
   }
}
