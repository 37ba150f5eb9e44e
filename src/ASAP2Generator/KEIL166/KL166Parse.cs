/*
 * Reads a KEIL L166 linker map file and turns its symbol-table entries into variables for the
 * IEEE-695 module model. LoadKL166File reads lines, splits each into words, finds the first
 * symbol-table heading and passes six-word lines to HandleL166Variables until another known
 * heading appears. HandleL166Variables stores each VAR or BIT entry's name and hex address. Parse
 * must run after loading: it wraps every stored variable in one module with a single byte type and
 * returns the module map. The variable dictionary persists across loads, while Parse rebuilds its
 * module and enum collections on each call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ASAP2Generator.KEIL166
{ 
    public class KL166Parse
    {
        /// <summary>
        /// Rebuilt by every Parse call and returned to the caller. It stays null until Parse first
        /// runs.
        /// </summary>
        private Dictionary<string, ASAP2Generator.Ieee695.Module> modules;
        private Dictionary<string, ASAP2Generator.Ieee695.Type> enumTypes;
        private List<string> enumNames;
        private List<ASAP2Generator.Ieee695.EnumAssociation> enumAssociations;
        /// <summary>
        /// UNKNOWN_SECTION is what CheckLineWords returns for any line it does not match, blank
        /// lines included.
        /// </summary>
        public enum KL166SECTION
        {
            PAGE_HEADER = 0,        // KEIL166 COMPILER V6.21  -  BINARY LISTING OF MODULE  -  06/07/2017  09:09:33  PAGE 1
            COMMAND_LINE,           // Command line: l166 -m03a.map -unused -voffset.csv -o03a 03a.m66
            CPU_DETAILS,
            DPP_REGISTERS,
            INPUT_MODULES,
            INTERRUPT_PROCEDURES,
            MEMORY_MAP,
            GROUP_LIST,             // GROUP LIST OF MODULE(s) - SATISFYING 1st SCAN PATH  - Z-NAME(S) ARE IN UPPERCASE
            PUBLIC_SYMBOLS,         // PUBLIC SYMBOLS OF MODULE(s) - SATISFYING 1st SCAN PATH  - Z-NAME(S) ARE IN UPPERCASE
            SYMBOL_TABLE,           // SYMBOL TABLE OF MODULE:  INPUT MODULE NAME ------ ------ 1st  0xXXXX TYPE SEGMENT
            FUCTION_MASK,           // FUNCTION REGISTER MASKS
            CROSS_REFERENCE,        // INTER-MODULE CROSS-REFERENCE LISTING
            WARNINGS_ERRORS,        // L166 RUN COMPLETE.  x WARNING(S).  x ERROR(S).
            UNKNOWN_SECTION = 255
        }
        public KL166Parse()
        {

        }
        /// <summary>
        /// Local variables defined in the KL166 map file.
        /// </summary>
        private Dictionary<string, KL166Variable> kL166Variables = new Dictionary<string, KL166Variable>();
        /// <summary>
        /// Keyed by variable name, filled by LoadKL166File and read by Parse. It is never cleared,
        /// so a second load adds to the first, and a name already present keeps its first address.
        /// </summary>
        public Dictionary<string, KL166Variable> KL166Variables
        {
            get { return kL166Variables; }
        }

        /// <summary>
        /// Load map file of KEIL166 and parse all the global variables information.
        /// </summary>
        /// <param name="filePath">The map file path.</param>
        /// <returns></returns>
        public bool LoadKL166File(string filePath)
        {
            // Returns false when the path is empty or missing, when reading throws, or when no
            // variable was collected, which includes a map with no symbol table.
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath))
            {
                return false;
            }
            bool ret = true;
            System.IO.StreamReader file = System.IO.File.OpenText(filePath);
            if (file == null)
            {
                return false;
            }
            bool bSymbolTableReached = false;
            string lineText = null;
            List<string> words;
            int lineNo = 0;

            try
            {
                // Lines before the first "SYMBOL TABLE OF MODULE:" heading are only checked for
                // that heading. After it, any recognized heading ends the read, including a
                // further symbol-table heading, so only the first symbol table is used.
                while ((lineText = file.ReadLine()) != null)
                {
                    lineNo++;
                    words = Split(lineText);
                    if (!bSymbolTableReached)
                    {
                        if (CheckLineWords(words) == KL166SECTION.SYMBOL_TABLE)
                        {
                            bSymbolTableReached = true;
                        }
                    }
                    else if (bSymbolTableReached)
                    {
                        if (CheckLineWords(words) != KL166SECTION.UNKNOWN_SECTION)
                        {
                            break;
                        }
                        else if (words != null && words.Count == 6)
                        {
                            // Blank lines give null words, and lines with any count other than six
                            // are skipped.
                            HandleL166Variables(this.KL166Variables, words);
                        }
                    }
                }
            }
            catch
            {
                // The reported line counter is 1-based and points at the line being handled when
                // the exception occurred.
                ret = false;
                MessageBox.Show(string.Format("Load KL166 map file failed. Line no ='{0}'", lineNo));
            }
            finally
            {
                // An empty result counts as failure even when the file was read without error.
                if (ret)
                {
                    if (this.KL166Variables.Count <= 0)
                    {
                        ret = false;
                    }
                }
                // Closing in finally releases the file on both success and failure.
                file.Close();
            }

            return ret;
        }

        /// <summary>
        /// Check the words of the line is the specific section or not.
        /// </summary>
        /// <param name="lineWords"></param>
        /// <returns></returns>

        private KL166SECTION CheckLineWords(List<string> lineWords)
        {
            // Headings are matched on their leading words, case-insensitively through ToUpper, and
            // any words after them are ignored. For example, "symbol table of module:  03A" gives
            // SYMBOL_TABLE.
            if (lineWords == null || lineWords.Count <= 0)
            {
                return KL166SECTION.UNKNOWN_SECTION;
            }
            // The colon belongs to the fourth word, so "MODULE" without it does not match.
            if (lineWords.Count >= 4 && lineWords[0].ToUpper().Equals("SYMBOL") && lineWords[1].ToUpper().Equals("TABLE")
                && lineWords[2].ToUpper().Equals("OF") && lineWords[3].ToUpper().Equals("MODULE:"))
            {
                return KL166SECTION.SYMBOL_TABLE;
            }
            if (lineWords.Count >= 3 && lineWords[0].ToUpper().Equals("FUNCTION") && lineWords[1].ToUpper().Equals("REGISTER")
                && lineWords[2].ToUpper().Equals("MASKS"))
            {
                return KL166SECTION.FUCTION_MASK;
            }
            if (lineWords.Count >= 3 && lineWords[0].ToUpper().Equals("INTER-MODULE") && lineWords[1].ToUpper().Equals("CROSS-REFERENCE")
                && lineWords[2].ToUpper().Equals("LISTING"))
            {
                return KL166SECTION.CROSS_REFERENCE;
            }
            if (lineWords.Count >= 3 && lineWords[0].ToUpper().Equals("L166") && lineWords[1].ToUpper().Equals("RUN")
                && lineWords[2].ToUpper().Equals("COMPLETE"))
            {
                return KL166SECTION.WARNINGS_ERRORS;
            }
            if (lineWords.Count >= 4 && lineWords[0].ToUpper().Equals("PUBLIC") && lineWords[1].ToUpper().Equals("SYMBOLS")
                 && lineWords[2].ToUpper().Equals("OF") && lineWords[2].ToUpper().Equals("MODULE"))
            {
                return KL166SECTION.PUBLIC_SYMBOLS;
            }
            if (lineWords.Count >= 4 && lineWords[0].ToUpper().Equals("GROUP") && lineWords[1].ToUpper().Equals("LIST")
                && lineWords[2].ToUpper().Equals("OF") && lineWords[2].ToUpper().Equals("MODULE"))
            {
                return KL166SECTION.GROUP_LIST;
            }
            if (lineWords.Count >= 4 && lineWords[0].ToUpper().Equals("MEMORY") && lineWords[1].ToUpper().Equals("MAP")
                 && lineWords[2].ToUpper().Equals("OF") && lineWords[2].ToUpper().Equals("MODULE"))
            {
                return KL166SECTION.MEMORY_MAP;
            }

            return KL166SECTION.UNKNOWN_SECTION;
        }

        /// <summary>
        /// Split a string to several string with the seperator of " " and "\t".
        /// </summary>
        /// <param name="lineText">The string to be separated.</param>
        /// <returns></returns>
        private List<string> Split(string lineText)
        {
            // Null or empty input gives null, and a line of only separators gives an empty list.
            if (lineText == null || lineText.Length == 0)
            {
                return null;
            }
            List<string> words = new List<string>();
            int wordStart = -1;
            for (int i = 0; i < lineText.Length; i++)
            {
                // Runs of spaces, tabs, CR and LF collapse, so "  0x1000h\tVAR " splits into
                // "0x1000h" and "VAR" with no empty words.
                if (lineText[i] == ' ' || lineText[i] == '\t'
                    || lineText[i] == '\r' || lineText[i] == '\n')
                {
                    if (wordStart > -1)
                    {
                        words.Add(lineText.Substring(wordStart, i - wordStart));
                        wordStart = -1;
                    }
                }
                else if (wordStart == -1)
                {
                    wordStart = i;
                }
            }
            // Keeps the last word when the line does not end in a separator.
            if (wordStart > -1)
            {
                words.Add(lineText.Substring(wordStart, lineText.Length - wordStart));
                wordStart = -1;
            }
            return words;
        }

        /// <summary>
        /// Parse global variables of the map file
        /// </summary>
        /// <param name="l166Variables"></param>
        /// <param name="words"></param>
        private void HandleL166Variables(Dictionary<string, KL166Variable> l166Variables, List<string> words)
        {
            // Because && binds tighter than ||, a line passes only when word 1 is PUBLIC or SYMBOL
            // and word 2 is VAR or BIT, in any letter case.
            if (words[1].ToUpper() != "PUBLIC" && words[1].ToUpper() != "SYMBOL" || (words[2].ToUpper() != "VAR" && words[2].ToUpper() != "BIT"))
            {
                return;
            }
            // Any parse failure, such as a non-hex address, drops only this line, with no message.
            try
            {
                // Word 0 holds the address and word 5 the name. "0x804030.4h" becomes "804030.4h",
                // is cut to "804030" at the '.', and parses as hex 0x804030. "8040000h" loses its
                // 'h' and gives 0x8040000.
                string addressString = words[0];
                if (words[0].StartsWith("0x") || words[0].StartsWith("0X"))  // 0x804030h
                {
                    addressString = addressString.Substring(2); // Remove header '0x'
                }
                int i = addressString.IndexOf(".");              // 804030.4h
                if (i != -1)
                {
                    addressString = addressString.Substring(0, i);
                }
                i = addressString.ToUpper().IndexOf("H");   // Hexadecimal 8040000h
                if (i != -1)
                {
                    addressString = addressString.Substring(0, i);
                }

                string name = words[5];
                uint address = uint.Parse(addressString, System.Globalization.NumberStyles.HexNumber);
                // A name already stored keeps the address seen first.
                if (!l166Variables.ContainsKey(name))
                {

                    KL166Variable variable = new KL166Variable(name, address);
                    l166Variables.Add(name, variable);
                }
            }
            catch
            {

            }
        }
        #region - IEEE695 Converting -
        /// <summary>
        /// Convert the KEIL166 variables to modules of the IEEE695 format. 
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Ieee695.Module> Parse()
        {
            // Each call starts from fresh collections and builds one module named
            // "K166SymbolTable" from every named variable.
            int varIndex = 0;
            this.modules = new Dictionary<string, Ieee695.Module>();
            this.enumTypes = new Dictionary<string, Ieee695.Type>();
            this.enumNames = new List<string>();
            this.enumAssociations = new List<Ieee695.EnumAssociation>();
            Ieee695.Module module = new Ieee695.Module("K166SymbolTable");
            // Every variable gets type index 1, registered here as an 8-bit UBYTE, since only the
            // name and address are read from the map file.
            module.Types.Add(1, new Ieee695.SimpleType("UBYTE", 8, Ieee695.Format.Integer, false));
            foreach (KL166Variable variable in this.KL166Variables.Values)
            {
                if (!string.IsNullOrEmpty(variable.Name))
                {
                    Ieee695.Variable var = new Ieee695.Variable(variable.Name, 1);
                    var.Address = (int)variable.Address;
                    var.Module = module;
                    // Variables are numbered 0, 1, 2 and so on in dictionary enumeration order.
                    // Unnamed entries are skipped and use no number.
                    module.Variables.Add(varIndex++, var);
                }
            }
            if (module.Variables.Count > 0)
            {
                this.modules.Add(module.Name, module);
            }
            // With no named variables no module is added, and null is returned instead of an empty
            // dictionary.
            if (this.modules.Count <= 0)
            {
                return null;
            }
            return this.modules;

        }

        #endregion
    }

}
