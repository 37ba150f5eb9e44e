/*
 * Abstract base for items such as Measurement, each describing one variable: its name, symbol,
 * address, data type, display settings and value limits. The constructors that take a data type
 * fill both the normal and the extended limit pairs with that type's full range through
 * GetLowerLimit and GetUpperLimit; the parameterless one leaves every limit at 0.0. The
 * six-argument constructor derives Address from a base address and two offsets. Setting
 * DefaultFloat can switch DataType from IEEE to TASKING single float. All other properties plainly
 * store and return their fields.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator 
{
    [Serializable]
    public abstract class Item 
    {
        /// <summary>
        /// Used until Format is assigned.
        /// </summary>
        private string format = "%0.15";
        private int address;				//address of variables in hex file 
        private string conversion;

        private string displayIdentifier;

        /// <summary>
        /// Protected so subclasses can fill it; InterfaceDatas has no setter, so callers can change
        /// the contents of this list but can't replace it.
        /// </summary>
        protected List<InterfaceData> interfaceDatas = new List<InterfaceData>();

        /// <summary>
        /// Held apart from interfaceDatas; nothing here keeps the single value and the list in
        /// step.
        /// </summary>
        private InterfaceData interfaceData;

        private string name;			//cann't be uniqueness var name etc.. because it's most uncertainly

        private string longIdentifier; //for meaning of var name etc..

        private string symbol;			//symbol of variables in .out file 

        private double lowerLimit = 0.0;

        private double upperLimit = 0.0;

        private double extendedLowerLimit = 0.0;

        private double extendedUpperLimit = 0.0;

        private DefaultFloat defaultFloat;

        private string keyName;

        private string originalName;

        private int state;

        private DataType dataType;

        private bool manualFlag;

        //基地址

        private int baseAddress = 0;

        //实体偏移地址

        private int individualOffsetAddress = 0;

        private VariableUpdateType variableUpdateType;

		/// <summary>
		/// Leaves dataType at the enum value zero and every limit at 0.0, unlike the other
		/// constructors, which take the limits from the data type.
		/// </summary>
		public Item()
        {
		}

        /// <summary>
        /// Both limit pairs start at the full range of the type; for example, SWORD gives -32768 to
        /// 32767. Address stays 0, and a data type that neither limit method handles makes
        /// construction throw ArgumentOutOfRangeException.
        /// </summary>
        public Item(string name, string symbol, DataType dataType)
        {
            this.dataType = dataType;
            this.name = name;
            this.symbol = symbol;
            this.lowerLimit = Item.GetLowerLimit(dataType);
            this.upperLimit = Item.GetUpperLimit(dataType);
            this.extendedLowerLimit = Item.GetLowerLimit(dataType);
            this.extendedUpperLimit = Item.GetUpperLimit(dataType);
        }

        /// <summary>
        /// Same as the three-argument form but stores the address as given; BaseAddress and
        /// IndividualOffsetAddress stay 0, so they do not add up to Address.
        /// </summary>
        public Item(string name, string symbol, DataType dataType, int address)
        {
            this.dataType = dataType;
            this.name = name;
            this.symbol = symbol;
            this.lowerLimit = Item.GetLowerLimit(dataType);
            this.upperLimit = Item.GetUpperLimit(dataType);
            this.extendedLowerLimit = Item.GetLowerLimit(dataType);
            this.extendedUpperLimit = Item.GetUpperLimit(dataType);
            this.address = address;
        }

        /// <summary>
        /// Address is the sum of all three parts; for example, base 0x8000, individual 0x10 and
        /// global 0x4 give 0x8014. Only the base and individual offsets are kept, so the global
        /// offset can't be read back later. Unless checked arithmetic is enabled, a sum above
        /// int.MaxValue wraps to a negative number.
        /// </summary>
        public Item(string name, string symbol, DataType dataType, int baseAddress, int individualOffsetAddress, int globalOffsetAddress)
        {
            this.dataType = dataType;
            this.name = name;
            this.symbol = symbol;
            this.lowerLimit = Item.GetLowerLimit(dataType);
            this.upperLimit = Item.GetUpperLimit(dataType);
            this.extendedLowerLimit = Item.GetLowerLimit(dataType);
            this.extendedUpperLimit = Item.GetUpperLimit(dataType);
            this.baseAddress = baseAddress;
            this.individualOffsetAddress = individualOffsetAddress;
            this.address = baseAddress + individualOffsetAddress + globalOffsetAddress;
        }

        public List<InterfaceData> InterfaceDatas
        {
            get { return interfaceDatas; }
        }

        /// <summary>
        /// Setting Address does not change BaseAddress or IndividualOffsetAddress, and setting
        /// those does not recompute Address.
        /// </summary>
        public int Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public string Conversion 
        {
			get 
            {
				return conversion;
			}
			set 
            {
				conversion = value;
			}
		}

        public string DisplayIdentifier 
        {
            get 
            {
                return displayIdentifier;
            }
            set 
            {
                displayIdentifier = value;
            }
        }

        /// <summary>
        /// 格式化输出.
        /// </summary>
        public string Format
        {
            get
            {
                return this.format;
            }
            set
            {
                this.format = value;
            }
        }

        public DefaultFloat DefaultFloat
        {
            get
            {
                return this.defaultFloat;
            }
            // Besides storing the value, this switches an item from FLOAT32_IEEE to
            // FLOAT32_TASKING when TASKING_FLOAT is chosen. The switch happens only at the moment
            // of assignment: choosing another DefaultFloat later does not switch back, and setting
            // DataType to FLOAT32_IEEE afterwards is not converted.
            set
            {
                this.defaultFloat = value;
                if ((this.dataType == DataType.FLOAT32_IEEE) && (this.defaultFloat == DefaultFloat.TASKING_FLOAT))
                {
                    this.dataType = ASAP2Generator.DataType.FLOAT32_TASKING;
                }

            }
        }

        public InterfaceData InterfaceData
        {
            get 
            {
                return interfaceData;
            }

            set 
            {
                interfaceData = value;
            }
        }

        /// <summary>
        /// The limit setters accept any double; nothing keeps LowerLimit below UpperLimit or inside
        /// the extended limits.
        /// </summary>
        public double LowerLimit 
        {
            get 
            {
                return lowerLimit;
            }
            set 
            {
                lowerLimit = value;
            }
        }

        public double UpperLimit 
        {
            get 
            {
                return upperLimit;
            }
            set 
            {
                upperLimit = value;
            }
        }

        /// <summary>
        /// The constructors give the extended limits the same starting values as the normal ones;
        /// after that, each of the four limits changes only on its own.
        /// </summary>
        public double ExtendedLowerLimit
        {
            get
            {
                return extendedLowerLimit;
            }
            set
            {
                extendedLowerLimit = value;
            }
        }

        public double ExtendedUpperLimit
        {
            get
            {
                return extendedUpperLimit;
            }
            set
            {
                extendedUpperLimit = value;
            }
        }

        public string Name 
        {
            get 
            {
                return name;
            }
            set 
            {
                name = value;
            }
        }

        public string LongIdentifier 
        {
			get 
            {
				return longIdentifier;
			}
			set 
            {
				longIdentifier = value;
			}
		}
   
        public string Symbol 
        {
            get 
            {
                return symbol;
            }
            set 
            {
                symbol = value;
            }
        }

        public string KeyName
        {
            get
            {
                return keyName;
            }
            set
            {
                keyName = value;
            }
        }

        public string OriginalName
        {
            get
            {
                return originalName;
            }
            set
            {
                originalName = value;
            }
        }

        public int State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        /// <summary>
        /// Changing DataType afterwards does not recompute any limit, so the limits still reflect
        /// the type given to the constructor.
        /// </summary>
        public DataType DataType 
		{
			get 
            {
				return dataType;
			}
			set 
            {
				dataType = value;
			}
		}

        public bool ManualFlag
        {
            get
            {
                return manualFlag;
            }
            set
            {
                manualFlag = value;
            }
        }

        public int BaseAddress
        {
            get 
            {
                return baseAddress;
            }
            set 
            {
                this.baseAddress = value;
            }
        }

        public int IndividualOffsetAddress
        {
            get 
            {
                return individualOffsetAddress;
            }
            set 
            {
                this.individualOffsetAddress = value;
            }
        }

        public VariableUpdateType VariableUpdateType
        {
            get
            {
                return this.variableUpdateType;
            }
            set
            {
                variableUpdateType = value;
            }
        }

        /// <summary>
        /// Maps each data type to the smallest value it can hold, as a double; for example, UBYTE
        /// gives 0 and SLONG gives -2147483648. Any other enum value throws
        /// ArgumentOutOfRangeException. It is protected internal, so subclasses and the rest of the
        /// assembly can reuse it.
        /// </summary>
        protected internal static double GetLowerLimit(DataType dataType) 
        {
            switch (dataType) 
            {
                case DataType.UBYTE:
                    return Byte.MinValue;

                case DataType.SBYTE:
                    return sbyte.MinValue;

                case DataType.UWORD:
                    return UInt16.MinValue;

                case DataType.SWORD:
                    return Int16.MinValue;

                case DataType.ULONG:
                    return UInt32.MinValue;

                case DataType.SLONG:
                    return Int32.MinValue;

                // Both single-float kinds share the same range, about -3.4e38.
                case DataType.FLOAT32_IEEE:
                    return float.MinValue;

                case DataType.FLOAT32_TASKING:
                    return float.MinValue;

                // This literal has fewer digits than double.MinValue, so its magnitude is a little
                // below the full double range.
                case DataType.FLOAT64_IEEE:
                    return -1.7976931348623e+308;

                default:
                    throw new ArgumentOutOfRangeException("dataType");
            }
        }

        /// <summary>
        /// Mirror of GetLowerLimit that gives the largest value; for example, UWORD gives 65535 and
        /// ULONG gives 4294967295. Types it does not handle throw the same exception.
        /// </summary>
        protected internal static double GetUpperLimit(DataType dataType) 
        {
            switch (dataType) 
            {
                case DataType.UBYTE:
                    return Byte.MaxValue;

                case DataType.SBYTE:
                    return sbyte.MaxValue;

                case DataType.UWORD:
                    return UInt16.MaxValue;

                case DataType.SWORD:
                    return Int16.MaxValue;

                case DataType.ULONG:
                    return UInt32.MaxValue;

                case DataType.SLONG:
                    return Int32.MaxValue;

                case DataType.FLOAT32_IEEE:
                    return float.MaxValue;

                case DataType.FLOAT32_TASKING:
                    return float.MaxValue;

                case DataType.FLOAT64_IEEE:
                    return 1.7976931348623e+308;

                default:
                    throw new ArgumentOutOfRangeException("dataType");
            }
        }
    }
}
