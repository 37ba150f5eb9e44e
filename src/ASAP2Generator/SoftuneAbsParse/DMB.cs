/*
 * Reads one member-block record from a Softune ABS file. At a block start it registers an empty
 * struct, union or enum in the current module's types. The constructor takes the HD and the
 * current module from the file object. GetInfo reads the flag byte; a start then reads a type
 * number, a size whose width comes from the HD and a kind byte, and sets the file's SymbolInMB
 * flag, while an end marker only clears that flag. DSY records inside the block find the
 * registered type through TypeRecogitionNo.
 */
using GarraLix.IO;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator.SoftuneAbsParse
{
	/// <summary>
	/// The AIB of SoftuneAbs file
	/// </summary>
	internal class DMB : InfoBlock
	{
		private SoftuneAbsFile theFile;
		private HD theHD;
		private Module curModule;
		//StartOfMActivationBlock, EndOfMActivationBlock
		private int startOrEnd;
		private int typeRecognitionNo;
		private int sizeInformation;	//size infromation of this type in RAL
		private int type;

		public DMB(SoftuneAbsFile thefile, BinaryScanner scanner) : base(scanner)
		{
			theHD		= thefile.TheHD;
			curModule	= thefile.CurModule;
			theFile		= thefile;
		}

		public override bool GetInfo()
		{
			//--Record Length (0x04 ~ 0xFF)
			int recordLength = GetRecordLength();
			// The flag is read only when the length is above 4; either way the checksum is read
			// last.
			if (recordLength > 4)
			{
				if (!GetStartOrEndPointFlag())
				{
					throw new SoftuneException("Fail to Load Member Information!");
				}
			}

			GetCheckSum();

			return true;
		}

		private bool GetStartOrEndPointFlag()
		{
			this.startOrEnd = scanner.Get();
			if (startOrEnd == 0)
			{
				if (GetTypeRecognitionNo() &&
					GetSizeInformation() &&
					GetType())
				{
					AddUserTypes();
					theFile.SymbolInMB = true;
					return true;
				}

				return false;
			}
			else if (startOrEnd == 1)
			{
				theFile.SymbolInMB = false;
				return true;
			}

			return false;
		}

		public int TypeRecogitionNo
		{
			get{return typeRecognitionNo;}
		}

		private bool GetTypeRecognitionNo()
		{
			typeRecognitionNo = GetNumber(2);

			return true;
		}

		private bool GetSizeInformation()
		{
			sizeInformation = GetNumber(theHD.OMInteraddrFieldLength);

			return true;
		}

		private bool GetType() 
		{
			type = scanner.Get();
			if (type == 1 || type == 2 || type == 3)
			{
				return true;
			}
			return false;
		}

		private void AddUserTypes() 
		{
			// An entry already stored under this number is kept, so the first start block for a
			// type number wins.
			if (curModule.Types.ContainsKey(typeRecognitionNo))
			{
				return;
			}

			switch (type)
			{
				//--struct
				case 1:
					curModule.Types.Add(
						typeRecognitionNo, 
						new Aggregate(null, sizeInformation, AggregateType.Struct));
					break;

				//--union
				case 2:
					curModule.Types.Add(
						typeRecognitionNo, 
						new Aggregate(null, sizeInformation, AggregateType.Union));
					break;

				//--enum
				case 3:
					curModule.Types.Add(
						typeRecognitionNo, 
						new Enumeration(null, sizeInformation));
					break;
			}
		}
	}//--end class DMB
}// end of package SoftuneAbsParse
