/*
 * Turns a debug or map file into a dictionary of modules by dispatching on the requested file type
 * to the matching reader. After a successful read it links the types in each module and collects
 * the named enumeration types found across all modules. The instance keeps the file type and the
 * active reader in fields, so GetProgress can report progress from whichever reader Parse created
 * last. Parse also sets two shared static settings on each call, WordLength and
 * FileTypeUpdate.UpdateMode, which other code reads afterwards. Every failure is reported in a
 * message box and returned as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraLix.IO;
using ASAP2Generator.Ieee695;
using ASAP2Generator.KEIL166;
using ASAP2Generator.SoftuneAbsParse;
using System.Windows.Forms;
using ASAP2Generator.ELF;
using ASAP2Generator.OMF166;
using Type = ASAP2Generator.Ieee695.Type;



namespace ASAP2Generator
{
    public class MapFileParser
    {
        /// <summary>
        /// This records the type passed to the most recent Parse call, and GetProgress uses it to
        /// pick a reader. Before any Parse call it holds the enum's default (zero) value.
        /// </summary>
        private LoadFileType fileType = new LoadFileType();

        BinaryScanner ieee695Scanner;
        OMF166Parser OMFParser;
        DwarfParse dwarfParser;

        /// <summary>
        /// This returns 0 until the reader for the current type has been created, and it always
        /// returns 0 for Keil files, whose reader reports no progress here.
        /// </summary>
        public int GetProgress()
        {
            int progress = 0;

            if (fileType == LoadFileType.IEEE695)
            {
                if (ieee695Scanner != null) progress = ieee695Scanner.Progress;
            }
            else if (fileType == LoadFileType.ELF || fileType == LoadFileType.COFF)
            {
                if (dwarfParser != null)
                    progress = dwarfParser.ElfParseProgress;
            }
            else if (fileType == LoadFileType.OMF166)
            {
                if (OMFParser != null) progress = OMFParser.Progress;
            }
            else if (fileType == LoadFileType.KEIL166)
            {
                progress = 0;
            }
            return progress;
        }

        /// <summary>
        /// The field is static, so it is shared by all parsers and holds the value from the most
        /// recent Parse call. Parse resets it to 1 and sets it to 2 only for COFF files.
        /// </summary>
        private static UInt32 wordLength = 1;
        public static UInt32 WordLength { get { return wordLength; } }

        /// <summary>
        /// The out parameters are assigned on every path, including those that return null, so
        /// callers can read them safely after a failure.
        /// </summary>
        public Dictionary<string, Module> Parse(String filePath, LoadFileType fileType, out Dictionary<String,Type> outEnumTypes, out List<String> outEnumNames)
        {
            // Default for 8 bit micros
            wordLength = 1;
            bool sucessful = false;

            // The mode is reset to ALL on each call, so the Keil-only flags from an earlier parse
            // do not carry over to another file type.
            FileTypeUpdate.UpdateMode = ASAP2Generator.UpdateType.ALL;

            Dictionary<String, Module> modules = new Dictionary<string, Module>();
            outEnumTypes = new Dictionary<string, Type>();
            outEnumNames = new List<String>();

            this.fileType = fileType;

            try
            {
                if (String.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath))
                {
                    // Application.OpenForms[0] is used as the owner of the message box, so at
                    // least one form must already be open whenever an error is shown.
                    MessageBox.Show(Application.OpenForms[0], "Invalid mapfile directory", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                if (fileType == LoadFileType.IEEE695)
                {
                    //added for supporting Softune Abs file
                    BinaryScanner scanner = new BinaryScanner(System.IO.File.ReadAllBytes(filePath));
                    // The same bytes are first checked as a Softune abs file. Only if that check
                    // fails does the IEEE695 lexer and parser reuse the scanner, which is also the
                    // only path that stores it for progress reporting.
                    SoftuneAbsParse.SoftuneAbsFile softuneAbsFile = new SoftuneAbsParse.SoftuneAbsFile(scanner);
                    if (softuneAbsFile.IsSoftuneAbsFile())
                    {
                        modules = softuneAbsFile.LoadAbsFile();
                    }
                    else
                    {
                        ieee695Scanner = scanner;

                        Lexer lexer = new Lexer(scanner);
                        IEEE695Parser parser = new IEEE695Parser(lexer);
                        modules = parser.Parse();
                    }
                }
                else if (fileType == LoadFileType.ELF)
                {
                    DwarfParse elfParser = new DwarfParse();
                    dwarfParser = elfParser;
                    sucessful = elfParser.LoadElfFile(filePath);
                    if(!sucessful)
                    {
                        MessageBox.Show(Application.OpenForms[0], "Failed to Load ELF/DWARF file ", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }

                    modules = elfParser.Parse();

                }
                else if (fileType == LoadFileType.COFF)
                {
                    // COFF targets are parsed with a two-byte word length, unlike the default of
                    // 1.
                    wordLength = 2;
                    DwarfParse coffParser = new DwarfParse();
                    dwarfParser = coffParser;
                    sucessful = coffParser.LoadCOFFFile(filePath);
                    if (!sucessful)
                    {
                        MessageBox.Show(Application.OpenForms[0], "Failed to Load COFF/DWARF file ", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    modules = coffParser.Parse();

                }
                else if (fileType == LoadFileType.KEIL166)
                {
                    // Keil uses OMF166 with ELF extension and modifications.  It does not give module names or types though
                    // Word length is one byte for 16 bit variables
                    FileTypeUpdate.UpdateMode |= ASAP2Generator.UpdateType.NO_MODULE;
                    // These flags are added on top of ALL, which was set at the start of this
                    // call.
                    FileTypeUpdate.UpdateMode |= ASAP2Generator.UpdateType.NO_TYPE;

                    KL166Parse keilParser = new KL166Parse();

                    sucessful = keilParser.LoadKL166File(filePath);
                    if (!sucessful)
                    {
                        MessageBox.Show(Application.OpenForms[0], "Failed to Load KEIL 166 map file ", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    modules = keilParser.Parse();

                }
                else if (fileType == LoadFileType.OMF166)
                {
                    OMF166Parser omfParser = new OMF166Parser();
                    OMFParser = omfParser;
                    modules = omfParser.Parse(filePath);

                }
                else
                {
                    MessageBox.Show(Application.OpenForms[0], "The map file is not supported yet", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                // A reader that returns null, rather than throwing, is reported as having no
                // debugging information.
                if (modules == null)
                {
                    MessageBox.Show(Application.OpenForms[0], "No debugging information found", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.OpenForms[0], ex.Message, "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                return null;
            }


            // These counters exist only to label the error box if linking fails. For example, a
            // caption of "3Load Symbols12" means the failure came in the third module at its
            // twelfth type, because typeCount restarts for each module.
            int objectCount = 0;
            int typeCount = 0;

            try
            {
                // Each module runs its three steps in this fixed order before its types are
                // scanned for enumerations.
                foreach (Module module in modules.Values)
                {
                    objectCount++;
                    module.LinkTypes();
                    module.GenerateTreeVariable();
                    module.CheckVariableType();

                    typeCount = 0;
                    foreach (Type type in module.Types.Values)
                    {
                        typeCount++;
                        Type underlyingType = type.GetUnderlyingType();

                        // A type qualifies only if its underlying type is an Enumeration and it
                        // has a non-empty name. Entries are keyed by AliasName, and the first one
                        // found wins. If two modules declare the same alias, only the first
                        // module's type is kept, and its Name is added to the list only when the
                        // alias is new and the name is not already present.
                        if (underlyingType != null && underlyingType is Enumeration && !String.IsNullOrEmpty(type.Name))
                        {
                            if (!outEnumTypes.ContainsKey(type.AliasName))
                            {
                                outEnumTypes.Add(type.AliasName, type.GetUnderlyingType());

                                if (!outEnumNames.Contains(type.Name))
                                {
                                    outEnumNames.Add(type.Name);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.OpenForms[0], ex.Message,
                                       objectCount.ToString() + "Load Symbols" + typeCount.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // The name list is sorted with the default string comparer before it is returned.
            outEnumNames.Sort();

            // An empty result also returns null, but unlike the earlier failure paths it shows no
            // message box.
            if (modules.Count <= 0)
            {
                return null;
            }
            return modules;

        }
    }
}
