/*
 * Reads a stream of commands from a Lexer and builds a map of named modules, each holding type
 * definitions, symbol names and variables with addresses. Parse loops over command codes and hands
 * each one to a handler that consumes that command's operands. Handlers for records that are not
 * kept still read their operands, so the next command starts in the right place. Shared state ties
 * the handlers together: blockNesting tracks the open block types, and currentModule, set when a
 * block of type 1 or 3 opens, receives names, types and variables. Inside a type-3 block, a name
 * must be defined before an attribute creates its variable, and the attribute must come before an
 * assignment can set its address.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Xml.Serialization;

namespace ASAP2Generator.Ieee695
{
    public class IEEE695Parser
    {
        /// <summary>
        /// Size argument given to the int-sized and short-sized SimpleType entries, as against 8
        /// for the char types, 32 for the long types and float, and 64 for double.
        /// </summary>
        private const int stackPushSize = 16;
        #region Private Fields

        // The module that is being currently processed
        private Module currentModule;

        // All of the modules that were read from the object file
        private Dictionary<string, Module> modules;

        private Dictionary<string, Type> enumTypes;
        private List<string> enumNames;
        private List<EnumAssociation> enumAssociations;

        /// <summary>
        /// Block types of the currently open blocks, innermost on top. ParseVariableName,
        /// ParseAttribute and ParseAssignToVariable check the top entry to decide whether to record
        /// anything.
        /// </summary>
        private Stack<int> blockNesting;

        private int elfParseProgress;

        private Lexer lexer;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Only this constructor supplies the lexer that Parse reads from.
        /// </summary>
        public IEEE695Parser(Lexer lexer)
        {
            this.lexer = lexer;
        }

        public IEEE695Parser()
        {
        }

        #endregion Public Constructors

        #region Public Properties

        public int ElfParseProgress
        {
            get { return this.elfParseProgress; }
            set { this.elfParseProgress = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Resets all per-parse state, so each call starts from an empty module map, then reads
        /// commands until the lexer reports the end. It returns null rather than an empty
        /// dictionary when no module was created, so callers must check for null. Any command code
        /// outside the handled set stops parsing with a SyntaxError.
        /// </summary>
        public Dictionary<string, Module> Parse()
        {
            modules = new Dictionary<string, Module>();
            blockNesting = new Stack<int>();
            enumTypes = new Dictionary<string, Type>();
            enumNames = new List<string>();
            enumAssociations = new List<EnumAssociation>();

            while (!lexer.IsEnd)
            {
                int command = lexer.GetCommand();
                switch (command)
                {
                    case 0:
                        ParseModuleBegin();
                        break;
                    case 1:
                        ParseModuleEnd();
                        break;
                    case 2:
                        this.ParseAssignToVariable();
                        break;
                    case 5:
                        ParseSetCurrentSection();
                        break;
                    case 6:
                        this.ParseSectionType();
                        break;
                    case 7:
                        this.SA();
                        break;
                    case 8:
                        ParseIVariable();
                        break;
                    case 9:
                        ParseXVariable();
                        break;
                    case 12:
                        ParseAddressDescriptor();
                        break;
                    case 13:
                        ParseLoadConstantBytes();
                        break;
                    case 16:
                        ParseVariableName();
                        break;
                    case 17:
                        ParseAttribute();
                        break;
                    case 18:
                        ParseDefineTypes();
                        break;
                    case 24:
                        ParseBlockBegin();
                        break;
                    case 25:
                        ParseBlockEnd();
                        break;

                    default:
                        // The reported offset is one before the scanner's current index, taken
                        // after GetCommand has consumed the code; the other handlers use the same
                        // convention.
                        throw new SyntaxError(String.Format("Unsupported command ({0}) at offset {1:X8}", command, lexer.Scanner.Index - 1));
                }
            }

            return modules.Count > 0 ? modules : null;
        }

        /// <summary>
        /// Reads no operands, and currentModule stays as it is until another block of type 1 or 3
        /// opens.
        /// </summary>
        private void ParseModuleEnd()
        {
        }

        /// <summary>
        /// Reads a count that must be from 1 to 127 and then skips that many bytes; a count of 0 or
        /// 128, for example, throws. The offset is captured before reading, so the error points at
        /// the record.
        /// </summary>
        private void ParseLoadConstantBytes()
        {
            int offset = lexer.Scanner.Index - 1;
            int length = lexer.GetNumber();
            if (length < 1 || length > 127)
            {
                throw new SyntaxError(String.Format("Unrecognized number of MAUs ({0}) in LD record at offset {1:X8}", length, offset));
            }
            lexer.GetBytes(length);
        }

        /// <summary>
        /// Consumes the single number operand so the lexer moves past the record.
        /// </summary>
        private void ParseSetCurrentSection()
        {
            lexer.GetNumber();
        }

        /// <summary>
        /// Reads a type index, the letter N, a symbol index whose registered name becomes the type
        /// name, and a type identifier that picks the sub-parser. If the symbol index has no
        /// registered name, TryGetValue leaves typeName null and the type is stored unnamed. Each
        /// recognised identifier adds one entry under typeIndex and returns at once. Identifier 120
        /// adds nothing and breaks out to the loop at the end.
        /// </summary>
        private void ParseDefineTypes()
        {
            int offset = lexer.Scanner.Index - 1;
            int typeIndex = lexer.GetNumber();
            string recordType = lexer.GetLetter().ToString();
            if (recordType != "N")
            {
                throw new SyntaxError(String.Format("Unrecognized record type ({0}) in TY record at offset {1:X8}", recordType, offset));
            }
            int variableIndex = lexer.GetNumber();
            string typeName = null;
            currentModule.VariableNames.TryGetValue(variableIndex, out typeName);
            // A number must follow the name index; anything else is an error rather than a
            // fallback type.
            if (!lexer.IsNumber)
            {
                throw new SyntaxError(String.Format("Missing type specification in TY record at offset {0:X8}", offset));
            }
            int typeId = lexer.GetNumber();
            switch (typeId)
            {
                #region Type Table Identifiers

                case 78:
                    currentModule.Types.Add(typeIndex, ParseEnumeration(typeName));
                    return;

                case 79:
                case 80:
                    currentModule.Types.Add(typeIndex, ParsePointer(typeName));
                    return;

                case 83:
                    currentModule.Types.Add(typeIndex, ParseAggregate(typeName, AggregateType.Struct));
                    return;

                case 84:
                    currentModule.Types.Add(typeIndex, ParseTypeName(typeName));
                    return;

                case 85:
                    currentModule.Types.Add(typeIndex, ParseAggregate(typeName, AggregateType.Union));
                    return;

                case 90:
                    currentModule.Types.Add(typeIndex, ParseArray(typeName));
                    return;

                case 103:
                    currentModule.Types.Add(typeIndex, ParseBitField(typeName));
                    return;

                #endregion Type Table Identifiers

                #region Well Known Type Identifiers

                // These two identifiers take no further operands and map straight to fixed simple
                // types sized by stackPushSize.
                case 72:
                    currentModule.Types.Add(typeIndex, new SimpleType("unsigned int ($48)", stackPushSize, Format.Integer, false));
                    return;

                case 73:
                    currentModule.Types.Add(typeIndex, new SimpleType("int ($49)", stackPushSize, Format.Integer, true));
                    return;

                #endregion Well Known Type Identifiers

                #region Non-type Table Identifiers

                case 110:
                    currentModule.Types.Add(typeIndex, ParseTypeQualifier(typeName));
                    return;

                #endregion Non-type Table Identifiers

                // Only this case reaches the loop below, which discards every numeric operand that
                // follows.
                case 120:
                    break;

                default:
                    throw new SyntaxError(String.Format("Unrecognized type identifier (${0:X2}) at offset {1:X8}", typeId, offset));
            }

            while (lexer.IsNumber)
            {
                lexer.GetNumber();
            }
        }

        /// <summary>
        /// Maps kinds 1, 2 and 3 to Const, Volatile and MemorySpace. For MemorySpace, any following
        /// numbers are consumed but not kept. Other kinds throw, with the offset taken after the
        /// kind number has been read.
        /// </summary>
        private Type ParseTypeQualifier(string typeName)
        {
            TypeQualifierKind kind;
            int typeQualifierKindNumber = lexer.GetNumber();
            switch (typeQualifierKindNumber)
            {
                case 1:
                    kind = TypeQualifierKind.Const;
                    break;

                case 2:
                    kind = TypeQualifierKind.Volatile;
                    break;

                case 3:
                    kind = TypeQualifierKind.MemorySpace;

                    while (lexer.IsNumber)
                    {
                        int memSpaceIndex = lexer.GetNumber();
                    }
                    break;

                default:
                    throw new SyntaxError(String.Format("Unrecognized type qualifier kind ({0}) at offset {1:X8}", typeQualifierKindNumber, lexer.Scanner.Index - 1));
            }
            return new TypeQualifier(typeName, kind);
        }

        /// <summary>
        /// Stores the index of the referenced type as read; the index is not resolved here.
        /// </summary>
        private Type ParseTypeName(string typeName)
        {
            int underlyingTypeIndex = lexer.GetNumber();
            return new TypeName(typeName, underlyingTypeIndex);
        }

        /// <summary>
        /// Stores the component type index as read, without resolving it.
        /// </summary>
        private Type ParsePointer(string typeName)
        {
            int componentTypeIndex = lexer.GetNumber();
            return new Pointer(typeName, componentTypeIndex);
        }

        /// <summary>
        /// Names the enumeration after the module as well, so that equal enum names in two modules
        /// stay distinct. For example, module "m" and type "e" give the alias "m|e".
        /// </summary>
        private Type ParseEnumeration(string typeName)
        {
            Enumeration result = new Enumeration(typeName, 0);

            //apply this module name to avoid conflicts
            result.AliasName = currentModule.Name + "|" + typeName;


            // Reads name/value pairs for as long as the next token is a string. Pairs with an
            // empty name are dropped and not counted, so three pairs with one empty name give Size
            // 2.
            int size = 0;
            while (lexer.IsString)
            {
                EnumerationConstant constant = new EnumerationConstant();
                constant.Name = lexer.GetString();
                constant.Value = lexer.GetNumber();
                if (!String.IsNullOrEmpty(constant.Name))
                {
                    result.Constants.Add(constant);
                    size++;
                }
            }
            result.Size = size;
            return result;
        }

        /// <summary>
        /// Reads three numbers in fixed order: a signedness flag, where any nonzero value means
        /// signed, then the size, then the base type index.
        /// </summary>
        private BitField ParseBitField(string typeName)
        {
            BitField result = new BitField();

            result.Name = typeName;

            result.Signed = lexer.GetNumber() != 0;
            result.Size = lexer.GetNumber();
            result.BaseTypeIndex = lexer.GetNumber();

            return result;
        }

        /// <summary>
        /// Reads the component type index and then the high bound; no low bound is read.
        /// </summary>
        private CArray ParseArray(string typeName)
        {
            CArray array = new CArray();

            array.Name = typeName;
            array.ComponentTypeIndex = lexer.GetNumber();
            array.HighBound = lexer.GetNumber();

            return array;
        }

        /// <summary>
        /// Reads the size, then name, type index and offset triples for as long as the next token
        /// is a string. Type indices are per module, so each member keeps a reference to the module
        /// that was current when it was read.
        /// </summary>
        private Aggregate ParseAggregate(string typeName, AggregateType aggregateType)
        {
            int size = lexer.GetNumber();

            Aggregate aggregate = new Aggregate(typeName, size, aggregateType);

            while (lexer.IsString)
            {
                AggregateMember member = new AggregateMember();
                member.Name = lexer.GetString();
                member.TypeIndex = lexer.GetNumber();
                member.Offset = lexer.GetNumber();
                member.Module = currentModule;
                aggregate.Members.Add(member);
            }

            return aggregate;
        }

        /// <summary>
        /// Closes the innermost open block; an end with nothing open throws. An optional trailing
        /// number is consumed. currentModule is left unchanged, so it stays set after its block
        /// closes.
        /// </summary>
        private void ParseBlockEnd()
        {
            if (blockNesting.Count == 0)
            {
                throw new SyntaxError(String.Format("Unexpected BE without matching BB at offset {0:X8}", lexer.Scanner.Index - 1));
            }
            blockNesting.Pop();
            if (lexer.IsNumber)
            {
                int? index = lexer.GetNumber();
            }
        }

        /// <summary>
        /// Pushes the block type before reading the type-specific operands, so later handlers see
        /// this block as innermost. Type 1 starts a fresh module seeded with the standard types.
        /// Type 3 reuses a stored module of the same name, or else creates one without standard
        /// types. The other known types only consume their operands, and unknown types throw.
        /// </summary>
        private void ParseBlockBegin()
        {
            int offset = lexer.Scanner.Index - 1;
            int blockType = lexer.GetNumber();
            int index = lexer.GetNumber();
            this.blockNesting.Push(blockType);

            switch (blockType)
            {
                case 1:
                    string moduleDefName = lexer.GetString();
                    // Replacing rather than merging means a second type-1 block with the same name
                    // discards everything gathered under the first.
                    if (modules.ContainsKey(moduleDefName))
                        modules.Remove(moduleDefName);
                    currentModule = new Module(moduleDefName);

                    DefineStandardTypes(currentModule);

                    modules.Add(moduleDefName, currentModule);
                    break;

                case 3:
                    string groupName = lexer.GetString();
                    // A module first created on this path does not get the entries that
                    // DefineStandardTypes adds.
                    if (!modules.ContainsKey(groupName))
                    {
                        currentModule = new Module(groupName);

                        modules.Add(groupName, currentModule);
                    }
                    else
                    {
                        currentModule = modules[groupName];
                    }
                    break;

                case 4:
                    string sectionName = lexer.GetString();
                    int sectionIndex = lexer.GetNumber();
                    int firstBlockIndex = lexer.GetNumber();
                    int lastBlockIndex = lexer.GetNumber();
                    break;

                case 5:
                    string filenameString = lexer.GetString();
                    break;

                case 6:
                    string containerName = lexer.GetString();
                    int fileIndexParam = lexer.GetNumber();
                    int lineIndex = lexer.GetNumber();
                    int colIndex = lexer.GetNumber();
                    break;

                case 10:
                    string scopeName = lexer.GetString();
                    string secBlockNames = lexer.GetString();
                    int baseBlockIndex = lexer.GetNumber();
                    break;

                case 11:
                    string blockName = lexer.GetString();
                    int firstValue = lexer.GetNumber();
                    int secondValue = lexer.GetNumber();
                    int thirdValue = lexer.GetNumber();
                    break;

                case 2:
                    int blockValue = lexer.GetNumber();
                    break;

                default:
                    throw new SyntaxError(String.Format("Unrecognized block type ({0}) in BB record at offset {1:X8}", blockType, offset));
            }
        }

        /// <summary>
        /// Pre-fills fixed type indices, so TY records and aggregate members can refer to these
        /// indices without defining them first.
        /// </summary>
        private void DefineStandardTypes(Module currentModule)
        {
            currentModule.Types.Add(1, new Procedure("procedure returning void"));
            currentModule.Types.Add(3, new SimpleType("unsigned char", 8, Format.Integer, false));
            currentModule.Types.Add(4, new SimpleType("short", stackPushSize, Format.Integer, true));
            currentModule.Types.Add(5, new SimpleType("ushort", stackPushSize, Format.Integer, false));
            currentModule.Types.Add(7, new SimpleType("unsigned long", 32, Format.Integer, false));
            currentModule.Types.Add(10, new SimpleType("float", 32, Format.FloatingPoint, false));
            currentModule.Types.Add(11, new SimpleType("double", 64, Format.FloatingPoint, false));
            currentModule.Types.Add(16, new SimpleType("signed stack push (int)", stackPushSize, Format.Integer, true));
            currentModule.Types.Add(19, new SimpleType("char", 8, Format.Integer, true));
            currentModule.Types.Add(20, new SimpleType("long", 32, Format.Integer, true));
            currentModule.Types.Add(22, new SimpleType("unsigned short", stackPushSize, Format.Integer, false));
        }

        /// <summary>
        /// Consumes a symbol index and a name so the lexer moves past the record.
        /// </summary>
        private void ParseIVariable()
        {
            int variableIndex = lexer.GetNumber();
            string variableName = lexer.GetString();
        }

        /// <summary>
        /// Consumes a symbol index and a name so the lexer moves past the record.
        /// </summary>
        private void ParseXVariable()
        {
            int variableIndex = lexer.GetNumber();
            string variableName = lexer.GetString();
        }

        /// <summary>
        /// Reads two numbers, and a third only when another number follows.
        /// </summary>
        private void SA()
        {
            int type = lexer.GetNumber();
            int position = lexer.GetNumber();
            if (lexer.IsNumber)
            {
                int bit = lexer.GetNumber();
            }
        }

        /// <summary>
        /// Reads a number, then any run of letters and an optional string; none of them affects
        /// module state.
        /// </summary>
        private void ParseSectionType()
        {
            int offset = lexer.Scanner.Index - 1;
            int type = lexer.GetNumber();

            if (lexer.IsLetter)
            {
                List<char> sectionTypeLetters = new List<char>();
                do
                {
                    sectionTypeLetters.Add(lexer.GetLetter());
                }
                while (lexer.IsLetter);
            }

            if (lexer.IsString)
            {
                string name = lexer.GetString();
            }
        }

        /// <summary>
        /// Reads the entity variable and the attribute code, then, if a number follows, a count and
        /// all numbers after it. Something is stored only inside a type-3 block: if the symbol
        /// number has a registered name, a Variable with this attribute code is added to the
        /// current module.
        /// </summary>
        private void ParseAttribute()
        {
            string entityVariable = GetVariable();
            int attributeCode = lexer.GetNumber();

            List<int> data = new List<int>();
            if (lexer.IsNumber)
            {
                int? count = lexer.GetNumber();
                while (lexer.IsNumber)
                {
                    data.Add(lexer.GetNumber());
                }
            }

            List<string> names = new List<string>();
            foreach (int op in data)
            {
                names.Add(op.ToString());
            }
            int symbolNumber;
            if (blockNesting.Count > 0 && blockNesting.Peek() == 3)
            {
                // The digits after the variable's letter give the symbol number; for example,
                // "N12" gives 12. A bare letter leaves an empty string, and int.Parse then throws
                // FormatException.
                symbolNumber = int.Parse(entityVariable.Substring(1));
                if (currentModule.VariableNames.ContainsKey(symbolNumber))
                {
                    Variable variable = new Variable(currentModule.VariableNames[symbolNumber], attributeCode);
                    variable.Module = currentModule;
                    currentModule.Variables.Add(symbolNumber, variable);
                }
            }
        }

        /// <summary>
        /// Records an index-to-name mapping in the current module when the innermost block is of
        /// type 1 or 3; empty names are ignored. Reusing an index within the same module throws,
        /// even when the name is the same.
        /// </summary>
        private void ParseVariableName()
        {
            int offset = lexer.Scanner.Index - 1;

            int index = lexer.GetNumber();
            string name = lexer.GetString();

            if (!String.IsNullOrEmpty(name))
            {
                if (blockNesting.Peek() == 1 || blockNesting.Peek() == 3)
                {
                    if (currentModule.VariableNames.ContainsKey(index))
                    {
                        throw new SyntaxError(String.Format("Redefinition of symbol index {0} in module {1} at offset {2:X8}", index, currentModule.Name, offset));
                    }
                    currentModule.VariableNames.Add(index, name);
                }
            }
        }

        /// <summary>
        /// The expression is always read, so the lexer stays in step. The address is stored only
        /// inside a type-3 block, and only for a symbol that ParseAttribute has already turned into
        /// a Variable; any other symbol is skipped without error.
        /// </summary>
        private void ParseAssignToVariable()
        {
            int offset = lexer.Scanner.Index - 1;
            string entityVariable = this.GetVariable();
            int address = GetExpression();
            if (blockNesting.Count > 0 && blockNesting.Peek() == 3)
            {
                int symbolNumber = int.Parse(entityVariable.Substring(1));
                if (currentModule.Variables.ContainsKey(symbolNumber))
                {
                    currentModule.Variables[symbolNumber].Address = address;
                }
            }
        }

        /// <summary>
        /// Parses an expression consisting of a single number, optionally enclosed in parentheses.
        /// </summary>
        /// <returns>The value of the expression.</returns>
        private int GetExpression()
        {
            if (lexer.IsNumber)
            {
                return lexer.GetNumber();
            }
            else if (lexer.Scanner.Current == 190)
            {
                // Skips opening byte 190, reads the number and requires byte 191 to close the
                // expression. Unlike the other handlers, errors here report the current index
                // itself.
                lexer.Scanner.Get();
                int result = lexer.GetNumber();
                if (lexer.Scanner.Current != 191)
                {
                    throw new SyntaxError(String.Format("Unexpected operator ({0:X2}) in expression at offset {1:X8}", lexer.Scanner.Current, lexer.Scanner.Index));
                }
                lexer.Scanner.Get();
                return result;
            }
            else
            {
                throw new SyntaxError(String.Format("Unexpected expression format at offset {0:X8}", lexer.Scanner.Index));
            }
        }

        /// <summary>
        /// Joins the letter with an optional following number: 'N' followed by 12 gives "N12", and
        /// a lone 'N' gives "N".
        /// </summary>
        private string GetVariable()
        {
            char variableType = lexer.GetLetter();
            if (lexer.IsNumber)
            {
                return String.Concat(variableType, lexer.GetNumber());
            }
            else
            {
                return variableType.ToString();
            }
        }

        /// <summary>
        /// Consumes two numbers and an optional order identifier, which must be "L" or "M" when
        /// present.
        /// </summary>
        private void ParseAddressDescriptor()
        {
            int address = lexer.GetNumber();
            int spaceId = lexer.GetNumber();
            string order = null;
            if (lexer.IsStandardIdentifier)
            {
                order = lexer.GetStandardIdentifier();
                if (order != "L" && order != "M")
                {
                    throw new SyntaxError(String.Format("Invalid order ({0}) in AD command", order));
                }
            }
        }

        /// <summary>
        /// Reads the identifier and, if one is present, a string; nothing is stored.
        /// </summary>
        private void ParseModuleBegin()
        {
            string targetId = lexer.GetIdentifier();

            if (!lexer.IsString)
            {
                string producerId = String.Empty;
            }
            else
            {
                string producerId = lexer.GetString();
            }
        }

        #endregion Public Methods
    }
}
