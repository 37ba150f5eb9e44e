using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
	/// <summary>
	/// The Trailer Information
	/// </summary>
	internal class TR : InfoBlock
	{
		public TR(BinaryScanner scanner) : base(scanner){ }

		public override bool GetInfo()
		{
			int recordLength = GetRecordLength();
			// Only a four-byte record whose GetCheckSum value is 0xfc is accepted; anything else
			// throws.
			if (recordLength != 4 || 0xfc != GetCheckSum())
			{
				throw new SoftuneException(string.Format("Fail to Load Trailer Information!"));
			}
			return true;
		}
	}
}// end of package SoftuneAbsParse
