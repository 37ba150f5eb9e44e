/*
 * Parses a Softune absolute file into a dictionary of Ieee695 Module objects, keyed by unit number
 * as a string. LoadAbsFile loops until the scanner ends. On each pass, GetInfoBlock reads a
 * record-type byte, masks off its top bit and builds the matching InfoBlock, and LoadAbsFile then
 * calls GetInfo on it. Blocks share state through this object: HD creates the module and address
 * dictionaries, UN receives them, and DUN selects the current module and address map. Later blocks
 * are constructed with whatever HD, UN, DSY, DMB and current module were read before them, so
 * record order in the file determines what each block sees.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    class SoftuneAbsFile
    {
        #region Fields
        private BinaryScanner scanner;
        private ASAP2Generator.Ieee695.Module curModule;
        private Dictionary<string,ASAP2Generator.Ieee695.Module> modules;

        /// <summary>
        /// Address map of the current unit, chosen by the last DUN block and passed to each DSY
        /// block.
        /// </summary>
        private Dictionary<int, int> curAddressDict;
        /// <summary>
        /// Address maps per unit number. They are created when an HD block is read, handed to each
        /// UN block, and looked up by DUN.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> addressDict;

        private HD theHD;
        private UN theUN;
        private DMB theDMB;
        private DSY theDSY;

        /// <summary>
        /// Write-only. When true, DSY blocks are also given the last DMB block read.
        /// </summary>
        private bool symbolInMB;

        #endregion

        #region ctor
        public SoftuneAbsFile(BinaryScanner scanner)
        {
            this.scanner = scanner;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Check whether the selected file is format SoftuneAbsFormat
        /// </summary>
        public bool IsSoftuneAbsFile()
        {
            // Applies the same 0x7f mask as GetInfoBlock; a result of 0 is the type that
            // GetInfoBlock maps to II.
            byte temp = scanner.Get();
            temp &= 0x7f;
            // Rewinds to the start so LoadAbsFile reads from the first record.
            scanner.Index = 0;
            if (temp != 0) { return false; }
            return true;
        }

        #region Properties
        public ASAP2Generator.Ieee695.Module CurModule
        {
            get
            {
                return this.curModule;
            }
            set
            {
                this.curModule = value;
            }
        }

        public Dictionary<string,ASAP2Generator.Ieee695.Module> Modules
		{
			get
			{
				return this.modules;
			}
			set
			{
				this.modules = value;
			}
		}

        public HD TheHD
        {
            get
            {
                return theHD;
            }
        }

        #endregion

        /// <summary>
        /// Load information from abs file
        /// </summary>
        public Dictionary<string,ASAP2Generator.Ieee695.Module> LoadAbsFile()
        {
            try
            {
                // Each pass consumes one record. A type byte that matches no case yields null, and
                // only that byte is consumed before the next pass.
                while (scanner.End == false)
                {
                    InfoBlock oInfoBlock = GetInfoBlock();

                    #region If an information block was read
                    if (oInfoBlock != null)
                    {
                        if (oInfoBlock.GetInfo() == false)
                        {
                            throw new SoftuneException(String.Format("Fail to Load Information Block!"));
                        }

                        if (oInfoBlock is HD)
                        {
                            int iNumberOfUnit = ((HD)oInfoBlock).NoOfUnit;
                            // The dictionaries are created only when HD reports at least one unit.
                            // Otherwise they keep their previous value, and a later DUN lookup
                            // throws and ends loading through the catch below.
                            if (iNumberOfUnit > 0)
                            {
                                modules = new Dictionary<string, ASAP2Generator.Ieee695.Module>(iNumberOfUnit);
                                addressDict = new Dictionary<int, Dictionary<int, int>>(iNumberOfUnit);
                            }
                        }
                        else if (oInfoBlock is DUN)
                        {
                            // Modules are keyed by the unit number's string form, while address
                            // maps use the number itself; for unit 3 the lookups use "3" and 3. A
                            // missing key throws and stops loading.
                            int iNumberOfUnit = ((DUN)oInfoBlock).UnitOccurrenceNo;

                            curModule = modules[iNumberOfUnit.ToString()];
                            curAddressDict = addressDict[iNumberOfUnit];
                        }
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                // Any failure shows a message and stops the loop. The modules read so far are
                // still returned, which is null if the dictionary was never created or set.
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return modules;
        }

        public bool SymbolInMB
        {
            set
            {
                this.symbolInMB = value;
            }
        }

        #region Method
        /// <summary>
        /// Determine information block
        /// </summary>
        private InfoBlock GetInfoBlock()
        {
            byte typeOfRecord = scanner.Get();
            // The top bit of the type byte is ignored, so 0x84 and 0x04 both select HD.
            typeOfRecord &= 0x7f;

            InfoBlock oInfoBlock = null;
            switch (typeOfRecord)
            {
                case 0x0:
                    {
                        oInfoBlock = new II(scanner);
                        break;
                    }

                case 0x4:
                    {
                        // Kept so that SC, DSY and DAR blocks read later receive this header.
                        theHD = new HD(scanner);
                        oInfoBlock = theHD;
                        break;
                    }

                case 0x5:
                    {
                        oInfoBlock = new HS(scanner);
                        break;
                    }

                case 0x6:
                    {
                        oInfoBlock = new GI(scanner);
                        break;
                    }

                case 0x7:
                    {
                        oInfoBlock = new SG(scanner);
                        break;
                    }

                case 0x10:
                    {
                        // UN gets the dictionaries as they are at this moment. SC blocks read
                        // later are given this UN.
                        theUN = new UN(addressDict, modules, scanner);
                        oInfoBlock = theUN;
                        break;
                    }

                case 0x12:
                    {
                        oInfoBlock = new SC(theUN, theHD, scanner);
                        break;
                    }

                case 0x14:
                    {
                        oInfoBlock = new ER(scanner);
                        break;
                    }

                case 0x16:
                    {
                        oInfoBlock = new ED(scanner);
                        break;
                    }

                case 0x20:
                    {
                        oInfoBlock = new SH(scanner);
                        break;
                    }
                case 0x22:
                    {
                        oInfoBlock = new OB(scanner);
                        break;
                    }

                case 0x24:
                    {
                        oInfoBlock = new RL(scanner);
                        break;
                    }

                case 0x30:
                    {
                        oInfoBlock = new DHD(scanner);
                        break;
                    }

                case 0x32:
                    {
                        oInfoBlock = new DUN(scanner);
                        break;
                    }

                case 0x34:
                    {
                        // The DMB variant is chosen only when SymbolInMB was set. The resulting
                        // DSY is kept for later DAR and DPT blocks.
                        theDSY = (symbolInMB) ? new DSY(theDMB, curAddressDict, curModule, theHD, scanner) : new DSY(curAddressDict, curModule, theHD, scanner); 
                        oInfoBlock = theDSY;

                        break;
                    }

                case 0x42:
                    {
                        oInfoBlock = new DBT(curModule, scanner);
                        break;
                    }

                case 0x43:
                    {
                        // DMB receives this parser itself and is remembered for DSY blocks when
                        // SymbolInMB is set.
                        theDMB = new DMB(this, scanner);
                        oInfoBlock = theDMB;
                        break;
                    }

                case 0x46:
                    {
                        oInfoBlock = new DAR(curModule, theHD, theDSY, scanner);
                        break;
                    }

                case 0x48:
                    {
                        oInfoBlock = new DPT(theDSY, scanner);
                        break;
                    }

                case 0x4A:
                    {
                        oInfoBlock = new DTD(scanner);
                        break;
                    }

                case 0x50:
                    {
                        oInfoBlock = new DFP(scanner);
                        break;
                    }

                case 0x52:
                    {
                        oInfoBlock = new DPS(scanner);
                        break;
                    }

                case 0x54:
                    {
                        oInfoBlock = new DFN(scanner);
                        break;
                    }

                case 0x58:
                    {
                        oInfoBlock = new DLN(scanner);
                        break;
                    }               

                case 0x70:
                    {
                        oInfoBlock = new CM(scanner);
                        break;
                    }

                case 0x7f:
                    {
                        oInfoBlock = new TR(scanner);
                        break;
                    }
            }

            // Returns null for any type byte not listed above; LoadAbsFile then skips GetInfo for
            // it.
            return oInfoBlock;
        }
        #endregion

        #endregion
    }
}
