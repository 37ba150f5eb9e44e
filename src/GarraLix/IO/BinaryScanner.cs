/*
 * A forward cursor over a byte array. Get reads at Index and advances, Current and Next peek
 * without advancing, and Progress reports the position as a percentage. Index is not
 * range-checked, so reads past the end throw.
 */
using System;

namespace GarraLix.IO
{
	public class BinaryScanner
	{

		private int index;
		private byte[] data;

		public BinaryScanner(byte[] data)
		{

			if (data == null)
			{
				throw new ArgumentNullException("data");
			}

			this.data = data;
		}

		public byte Current
		{

			get
			{

				return data[index];
			}
		}

		public byte[] Data
		{

			get
			{

				return data;
			}

			set
			{

				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				// Replacing the data restarts reading at position 0.
				data = value;
				Reset();
			}
		}

		public bool End
		{

			get
			{

				// True only when index equals the length exactly, so an index set past the end
				// gives false.
				return index == data.Length;
			}
		}

		public int Index
		{

			get
			{

				return index;
			}

			set
			{

				this.index = value;
			}
		}

		public byte Next
		{

			get
			{

				return data[index + 1];
			}
		}

		public int Progress
		{

			get
			{

				if (data.Length == 0)
				{
					return 100;
				}

				// Integer percentage, e.g. index 50 of 200 bytes gives 25; an empty array counts
				// as complete, which avoids dividing by zero.
				return index * 100 / data.Length;
			}
		}

		public byte Get()
		{
			return data[index++];
		}

		public byte[] Get(int size)
		{
			if (size < 1)
			{
				throw new ArgumentOutOfRangeException("size", "The number of bytes must be greater than zero");
			}

			byte[] result = new byte[size];

			// Array.Copy throws if fewer than size bytes remain, and index is then left unchanged.
			Array.Copy(data, index, result, 0, size);

			index += size;

			return result;
		}

		private void Reset()
		{
			this.index = 0;
		}
	}

}
