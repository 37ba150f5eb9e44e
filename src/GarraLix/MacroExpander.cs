/*
 * Replaces delimiter-wrapped macro names in a string with values from a dictionary, with '%' as
 * the default delimiter. Expand scans left to right from a moving offset: a doubled delimiter
 * becomes one literal delimiter, and an unknown name or a delimiter with no closing match throws
 * ArgumentException. Substituted text is scanned again, so values may themselves contain macros.
 * Test builds expanders and runs malformed inputs, catching the exceptions.
 */
using System;
using System.Collections.Generic;

namespace GarraLix
{
    public class MacroExpander
    {
        private Dictionary<string, string> macros;
        private char delimiter = '%';

        public MacroExpander()
        { }

        public MacroExpander(Dictionary<string, string> macros)
        {
            this.macros = macros;
        }

        public MacroExpander(Dictionary<string, string> macros, char delimiter)
        {
            this.macros = macros;
            this.delimiter = delimiter;
        }

        public Dictionary<string, string> Macros
        {
            get { return macros; }
            set { macros = value; }
        }

        public char Delimiter
        {
            get { return delimiter; }
            set { delimiter = value; }
        }

        public string Expand(string text)
        {
            string outText;
            Expand(text, out outText);
            return outText;
        }
        
        public int Expand(string inputText, out string outputText)
        {
            int replaceCount = 0;
            
            // Null or empty input returns zero and passes through unchanged, even when Macros is
            // unset.
            if (!string.IsNullOrEmpty(inputText))
            {
                if (Macros == null)
                    throw new InvalidOperationException("Must define Macros property prior to calling Expand method");
                
                int o = 0;
                
                // IndexOf returns -1 when no delimiter remains, which is below o and ends the
                // loop; o moves forward only past an escaped delimiter, so after a substitution
                // the scan restarts at the same point.
                for (int i = inputText.IndexOf(Delimiter, o); i >= o; i = inputText.IndexOf(Delimiter, o))
                {
                    int j = inputText.IndexOf(Delimiter, i + 1);
                    
                    if (j < 0)
                        throw new ArgumentException("Missing macro ending delimiter");
                    
                    // Example: "a%ABC%b" gives i=1 and j=5, so the macro is "ABC" and with
                    // ABC="hello" the output is "ahellob".
                    string macro = inputText.Substring(i + 1, j - i - 1);
                    
                    if (string.IsNullOrEmpty(macro))
                    {
                        // A doubled delimiter is an escape: the second one is removed and scanning
                        // resumes just after the first, so "100%%" becomes "100%".
                        inputText = inputText.Remove(j, 1);
                        o = j;
                    }
                    else
                    {
                        string resultText;
                        
                        // With a dictionary that uses the default comparer the lookup is
                        // case-sensitive, so "%abc%" does not find "ABC".
                        if (Macros.TryGetValue(macro, out resultText))
                        {
                            inputText = (i > 0 ? inputText.Substring(0, i) : string.Empty)
                                + resultText + inputText.Substring(j + 1); 
                            // Each substitution counts, including those found inside substituted
                            // text: "%NEST%" with NEST="%ABC%" expands to "hello" and counts 2.
                            replaceCount++;
                        }
                        else
                            throw new ArgumentException(string.Format("Macro {0}{1}{2} not found", Delimiter, macro, Delimiter));
                    }
                }
            }

            outputText = inputText;

            return replaceCount;
        }

        /// <summary>
        /// Nothing is asserted: exceptions from the malformed inputs are swallowed, and the '$'
        /// expander built from d2 is only constructed.
        /// </summary>
        public static void Test()
        {
            new MacroExpander();
            new MacroExpander(new Dictionary<string, string>());
            new MacroExpander(new Dictionary<string, string>(), '$');
            
            Dictionary<string, string> d = new Dictionary<string, string>();
            d.Add("ABC", "hello");
            d.Add("DEF", "world");
            d.Add("GHI", "testing");
            d.Add("NEST", "%ABC%");
            MacroExpander me = new MacroExpander(d);
            
            // Malformed tests
            try { me.Expand("%"); } catch (Exception) {}
            try { me.Expand("%QRT%"); } catch (Exception) {}
            try { me.Expand("%abc%"); } catch (Exception) {}
            
            string s;
            try { me.Expand("%", out s); } catch (Exception) {}
            try { me.Expand("%QRT%", out s); } catch (Exception) {}
            try { me.Expand("%abc%", out s); } catch (Exception) {}
            
            Dictionary<string, string> d2 = new Dictionary<string, string>();
            d2.Add("ABC", "hello");
            d2.Add("DEF", "world");
            d2.Add("GHI", "testing");
            d2.Add("NEST", "$ABC$");
            new MacroExpander(d2, '$');
        }
    }
}
