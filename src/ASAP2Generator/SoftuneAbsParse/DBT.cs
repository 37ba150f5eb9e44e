using GarraLix.IO;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator.SoftuneAbsParse
{
	/// <summary>
	/// Base type record: registers one simple type of the current module under its type
	/// recognition number, which DSY, DAR and member records refer to.
	/// </summary>
	internal class DBT : InfoBlock
	{
		private Module curModule;
		private int typeRecognitionNo;
		private int kind;		//0 signed integer, 1 unsigned integer, 2 floating point
		private int size;		//size in bytes
		private string typeName;

		public DBT(Module curModule, BinaryScanner scanner) : base(scanner)
		{
			this.curModule = curModule;
		}

		/// <summary>
		/// Fields: type recognition number (2 bytes), kind (1), size in bytes (1), name. An
		/// unknown kind fails.
		/// </summary>
		public override bool GetInfo()
		{
			int recordLength = GetRecordLength();
			if (recordLength > 4)
			{
				typeRecognitionNo = GetNumber(2);
				kind = scanner.Get();
				size = scanner.Get();
				typeName = GetString();
				if (kind > 2)
				{
					throw new SoftuneException("Fail to Load Base Type Information!");
				}
				// An existing entry for this number is kept, as DMB does.
				if (!curModule.Types.ContainsKey(typeRecognitionNo))
				{
					curModule.Types.Add(typeRecognitionNo,
						new SimpleType(typeName, size * 8, kind == 2 ? Format.FloatingPoint : Format.Integer, kind == 0));
				}
			}
			GetCheckSum();
			return true;
		}
	}
}
