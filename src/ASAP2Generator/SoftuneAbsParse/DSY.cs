/*
 * Reads one symbol record of a Softune ABS file and applies it to the current module. GetInfo
 * reads the symbol kind, the type number and the name, then the kind-specific fields in a fixed
 * order, because each read advances the scanner. A variable placed in a section becomes a
 * Variable. A member or enum constant is appended to the type registered by the enclosing DMB, and
 * a tag name renames a registered type. GetTypeAndTypeIndex, SetTypeAndTypeIndex and
 * RemvoeVariableFromModule let a caller inspect, retype or undo the entry just added.
 */
using System;
using System.Collections.Generic;

using GarraLix.IO;
using ASAP2Generator.Ieee695;
using Type = ASAP2Generator.Ieee695.Type;

namespace ASAP2Generator.SoftuneAbsParse
{
	/// <summary>
	/// The Symbol Information
	/// </summary>
	internal class DSY : InfoBlock
	{
		//--the symbol types
		private enum SYMBOLTYPE {
			 ST_FunName = 0x00
			,ST_VarName = 0x01
			,ST_AddLabName = 0x02
			,ST_EquName = 0x03
			,ST_TagName = 0x04
			,ST_MembName = 0x05
			,ST_EnumConstName = 0x06
			,ST_FunParamName = 0x07
			,ST_TypedefName = 0x08
			,ST_BitSymbol = 0x09
		};

		//--memory class information
		private enum MEMORYCLASS {
			 MC_Variant = 0
			,MC_FunAddress
			,MC_Bit
		};

		private DMB theDMB;
		private HD theHD;
		private Module curModule;
		/// <summary>
		/// Maps a section occurrence number to that section's base address; a variable's address is
		/// this base plus its own address.
		/// </summary>
		private Dictionary<int, int>  curAddressDict;
		//--symbol information
		private SYMBOLTYPE symbolType;
		private int typeRecognitionType;
		private string symbolName;
		private int enumConstValue;

		//--Memory Class Information
		private int assignType;
		private int sectionOccurrenceNo;	//section occurence No. of D30-V, D41-V, D71-V and D77-V
		private int address;			//variables (section addresses) and address (labels)

		//--EQU Information
		private int contentsType;
		private int elementType;
		private int offset;


		/// <summary>
		/// Set by AddVariable2Module when a variable or member is created, and read or changed
		/// through the type accessors below.
		/// </summary>
		private Variable variable;
		private AggregateMember member;

		/// <summary>
		/// Without a DMB, member and enum constant records are still read but add nothing to the
		/// module.
		/// </summary>
		public DSY(Dictionary<int, int> curAddressDict, 
				   Module curModule,
				   HD theHD, 
				   BinaryScanner scanner) : base(scanner) 
		{
			this.curModule = curModule;
			this.curAddressDict = curAddressDict;
			this.theHD = theHD;
		}

		public DSY(DMB theDMB, 
				   Dictionary<int, int> curAddressDict, 
				   Module curModule,
				   HD theHD, 
				   BinaryScanner scanner)
			: this(curAddressDict, curModule, theHD, scanner)
		{	
			this.theDMB = theDMB;
		}

		public override bool GetInfo()
		{
			int recordLength = GetRecordLength();
			if (recordLength > 4)
			{
				// The && chain stops at the first step that returns false, and the exception
				// follows. The EQU and member readers throw their own exceptions instead of
				// returning false.
				if (!(	 GetSymbolType() 
						 && GetTypeRecognitionType() 
						 && GetSymbolName()
						 && GetMemoryClassInfo() 
						 && GetFunctionType() 
						 && GetEquInformation()
						 && GetTagInformation() 
						 && GetMemberInformation() 
						 && GetEnumConstInformation()))
				{
					throw new SoftuneException(string.Format("Fail to Load Symbol Information!"));
				}
				// Runs only when all the field reads above succeed.
				AddVariable2Module();
			}

			GetCheckSum();

			return true;
		}

		private bool GetSymbolType()
		{
			symbolType = (SYMBOLTYPE)scanner.Get();

			return true;
		}

		private bool GetTypeRecognitionType()
		{
			typeRecognitionType = GetNumber(2);
			return true;
		}

		private bool GetSymbolName()
		{
			symbolName = GetString();
			return true;
		}

		private bool GetMemoryClassInfo()
		{
			//--D03 or D34
			if (symbolType == SYMBOLTYPE.ST_VarName || 
				symbolType == SYMBOLTYPE.ST_FunParamName)
			{
				// Variable fields depend on assignType. Type 1 has a register name. Type 2 has a
				// section number, an address and an external name. Type 3 has only an external
				// name, and type 4 has a section number and an address. Any other value reads only
				// an address.
				if (!(	 GetAssignmentType() 
						 && GetSectionOccurrenceNo(MEMORYCLASS.MC_Variant)
						 && GetAddress(MEMORYCLASS.MC_Variant) 
						 && GetRegisterName() 
						 && GetExternalName()))
				{
					return false;
				}
			}
			//--D10 or label
			else if (symbolType == SYMBOLTYPE.ST_FunName || 
					 symbolType == SYMBOLTYPE.ST_AddLabName)
			{
				// Function and label records read a section number and an address for assignType 2
				// or 4, and an external name for 2 or 3.
				if (!(	 GetAssignmentType() 
						 && GetSectionOccurrenceNo(MEMORYCLASS.MC_FunAddress) 
						 && GetAddress(MEMORYCLASS.MC_FunAddress) //--addr
						 && GetExternalName()))
				{
					return false;
				}
			}
			else if (symbolType == SYMBOLTYPE.ST_BitSymbol)
			{
				// Bit symbols always carry a section number and an address, followed by one
				// skipped bit-position byte.
				if (!(	 GetAssignmentType() 
						 && GetSectionOccurrenceNo(MEMORYCLASS.MC_Bit) 
						 && GetAddress(MEMORYCLASS.MC_Bit) 
						 && GetBitPosition1()))
				{
					return false;
				}
			}

			return true;
		}

		private bool GetFunctionType()
		{
			if (symbolType == SYMBOLTYPE.ST_FunName)
			{
				// The function type byte is consumed and not kept.
				scanner.Get();
			}

			return true;
		}

		private bool GetEquInformation()
		{
			//--D01
			if (symbolType == SYMBOLTYPE.ST_EquName)
			{
				// EQU fields are an assignment type, a contents-type byte and one string, plus a
				// bit-position byte only for contents type 4.
				if (!(	 GetAssignmentType() 
						 && GetContentsType() 
						 && GetValueRegister() 
						 && GetBitPosition2()))
				{
					throw new SoftuneException(string.Format("Fail to Load EQU Information!"));
				}
			}

			return true;
		}

		private bool GetTagInformation()
		{
			if (symbolType == SYMBOLTYPE.ST_TagName)
			{
				scanner.Get();	//--structure or union body
			}

			return true;
		}

		private bool GetMemberInformation()
		{
			//--D02
			if (symbolType == SYMBOLTYPE.ST_MembName)
			{
				// Only the member offset is kept. The size is read and dropped, and a bit offset
				// byte follows only for element type 2. This step fails if there is no HD.
				if (!(	 GetElementType() 
						 && GetOffset() 
						 && GetSize() 
						 && GetBitOffset()))
				{
					throw new SoftuneException(string.Format("Fail to Load Member Information!"));
				}
			}

			return true;
		}

		private bool GetEnumConstInformation()
		{
			//--D06
			if (symbolType == SYMBOLTYPE.ST_EnumConstName)
			{
				// A width byte comes first, then the constant value read with that width.
				int numBytes = scanner.Get();
				enumConstValue = GetNumber(numBytes);
			}

			return true;
		}

		private bool GetAssignmentType()
		{
			assignType = scanner.Get();
			return true;
		}

		private bool GetSectionOccurrenceNo(MEMORYCLASS condition)
		{
			switch(condition)
			{
				//D30, D71
				case MEMORYCLASS.MC_Variant:
				//D41, D77
				case MEMORYCLASS.MC_FunAddress:
					{
						if (assignType == 2 || assignType == 4)
						{
							sectionOccurrenceNo = GetNumber(2);
						}
					}
					break;

				//D09.?
				case MEMORYCLASS.MC_Bit:
					{
						sectionOccurrenceNo = GetNumber(2);
					}
					break;
			}
			return true;
		}

		public int Address
		{
			get{return address;}
		}

		private bool GetAddress(MEMORYCLASS condition)
		{
			switch (condition)
			{
				//--D30,D71
				case MEMORYCLASS.MC_Variant:
					{
						if (assignType == 1 || assignType == 3)
						{
							return true;
						}
						else if (theHD != null)
						{
							address = GetNumber(theHD.OMInteraddrFieldLength);
						}
					}break;

				//--D41,D77
				case MEMORYCLASS.MC_FunAddress:
					{
						if (assignType == 2 || assignType == 4)
						{
							if (theHD != null)
							{
								address = GetNumber(theHD.OMInteraddrFieldLength);
							}
						}
					}break;

				//--D09.?
				case MEMORYCLASS.MC_Bit:
					{
						if (theHD != null)
						{
							address = GetNumber(theHD.OMInteraddrFieldLength);
						}
					}break;
			}

			return true;
		}

		private bool GetRegisterName()
		{
			if (assignType == 1)
			{
				GetString();
			}

			return true;
		}

		private bool GetExternalName()
		{
			if (assignType == 2 || assignType == 3)
			{
				GetString();
			}

			return true;
		}

		private bool GetBitPosition1()
		{
			scanner.Index += 1;

			return true;
		}

		private bool GetContentsType()
		{
			contentsType = scanner.Get();

			return true;
		}

		private bool GetValueRegister()
		{
			// Every contents type, listed or not, is followed by one string that is read and
			// discarded.
			switch (contentsType)
			{
				//--value
				case 1:

				//--register type
				case 2:

				//--Constant
				case 3:

				//--String constant
				case 4:

				//--D44
				case 5:

				//--D55
				case 6:

				//--D56
				case 7:
					break;
			}

			GetString();

			return true;
		}

		private bool GetBitPosition2()
		{
			if (contentsType == 4)
			{
				scanner.Index += 1;
			}

			return true;
		}

		private bool GetElementType()
		{
			elementType = scanner.Get();

			return true;
		}

		private bool GetOffset()
		{
			if (theHD != null)
			{
				offset = GetNumber(theHD.OMInteraddrFieldLength);
				return true;
			}

			return false;
		}

		private bool GetSize()
		{
			if (theHD != null)
			{
				GetNumber(theHD.OMInteraddrFieldLength);

				return true;
			}
			return false;
		}

		private bool GetBitOffset()
		{
			if (elementType == 2)
			{
				scanner.Get();
			}

			return true;
		}

		/// <summary>
		/// Reports the type of the variable or member built by the last GetInfo. Returns false when
		/// the record was another kind or when nothing was created.
		/// </summary>
		public bool GetTypeAndTypeIndex(out Type type, out int typeIndex)
		{
			if (symbolType == SYMBOLTYPE.ST_VarName && variable != null)
			{
				type = variable.Type;
				typeIndex = variable.TypeIndex;

				return true;
			}
			else if (symbolType == SYMBOLTYPE.ST_MembName && member != null)
			{
				type = member.Type;
				typeIndex = member.TypeIndex;

				return true;
			}

			type = null;
			typeIndex = 0;

			return false;
		}

		/// <summary>
		/// Writes back into the same variable or member that the getter reports; other kinds are
		/// ignored.
		/// </summary>
		public void SetTypeAndTypeIndex(Type type, int typeIndex)
		{
			if (symbolType == SYMBOLTYPE.ST_VarName && variable != null)
			{
				variable.Type = type;
				variable.TypeIndex = typeIndex;

				return;
			}

			if (symbolType == SYMBOLTYPE.ST_MembName && member != null)
			{
				member.Type = type;
				member.TypeIndex = typeIndex;
			}
		}

		/// <summary>
		/// Variables are added only for assignType 2 or 4. Their address is the section base from
		/// curAddressDict plus address, so base 0x8000 and address 0x12 give 0x8012; an unknown
		/// section leaves Address unset here. Members and enum constants go into the type that DMB
		/// registered, if it is an Aggregate or an Enumeration respectively.
		/// </summary>
		private void AddVariable2Module()
		{
			switch (symbolType)
			{
				//--add variable to module
				case SYMBOLTYPE.ST_VarName:
					if (assignType == 2 || assignType == 4)
					{
						variable = new Variable(symbolName, typeRecognitionType);
						variable.Module = curModule;
						if (curAddressDict.ContainsKey(sectionOccurrenceNo))
						{
							variable.Address = curAddressDict[sectionOccurrenceNo] + address;
						}
						// The key equals the count before adding, so keys run 0, 1, 2 and the last
						// key is Count-1.
						curModule.Variables.Add(curModule.Variables.Count, variable);
					}
					break;

				case SYMBOLTYPE.ST_MembName:
					if (theDMB != null)
					{
						Aggregate aggregate 
							= curModule.Types[theDMB.TypeRecogitionNo] as Aggregate;

						if (aggregate != null)
						{
							member = new AggregateMember();
							member.Name = symbolName;
							member.TypeIndex = typeRecognitionType;
							member.Offset = offset;
							member.Module = curModule;
							aggregate.Members.Add(member);
						}
					}
					break;

				case SYMBOLTYPE.ST_EnumConstName:
					if (theDMB != null)
					{
						Enumeration enumeration = 
							curModule.Types[theDMB.TypeRecogitionNo] as Enumeration;
						if (enumeration != null)
						{
							EnumerationConstant enumConst = new EnumerationConstant();
							enumConst.Name = symbolName;
							enumConst.Value = enumConstValue;
							enumeration.Constants.Add(enumConst);
						}
					}
					break;
				case SYMBOLTYPE.ST_TagName:
					{
						// A tag gives its name to the struct, union or enum that DMB added without
						// one.
						if (curModule.Types.ContainsKey(typeRecognitionType))
						{
							Type type = curModule.Types[typeRecognitionType];
							if (type != null)
							{
								type.Name = symbolName;
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Undoes AddVariable2Module for variables and members by removing the last key or the last
		/// member, under the same kind and assignType conditions as the add.
		/// </summary>
		public void RemvoeVariableFromModule()
		{
			switch (symbolType)
			{
				case SYMBOLTYPE.ST_VarName:
					if (assignType == 2 || assignType == 4)
					{
						curModule.Variables.Remove(curModule.Variables.Count-1);
					}
					break;
				case SYMBOLTYPE.ST_MembName:
					if (theDMB != null)
					{
						Aggregate aggregate =
							curModule.Types[theDMB.TypeRecogitionNo] as Aggregate;
						if (aggregate != null)
						{
							aggregate.Members.RemoveAt(aggregate.Members.Count - 1);
						}
					}
					break;
			}
		}
	}
}// end of package SoftuneAbsParse
