/*
 * Reads numbers, hex values and quoted strings from one string by moving a single index forward.
 * Each Get method consumes characters from the current position and leaves the index just past
 * what it read, so calls must follow the order of the text; list methods repeat one reader across
 * commas. Leading whitespace is skipped before integer, hex and string reads unless keepWhiteSpace
 * is set, and GetDouble always skips it. Setting Text resets the position to zero.
 */
using System.Collections.Generic;

namespace GarraLix
{
    public class StringLexer
    {
        private string text;
        /// <summary>
        /// Position of the next unread character; it equals text.Length at the end.
        /// </summary>
        private int index;
        private bool keepWhiteSpace;

        public StringLexer(string text)
        {
            this.text = text;
        }

        public StringLexer(string text, bool keepWhiteSpace)
        {
            this.text = text;
            this.keepWhiteSpace = keepWhiteSpace;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException at the end; check End first.
        /// </summary>
        public char Current
        {
            get
            {
                return text[index];
            }
        }

        public bool End
        {
            get
            {
                return index == text.Length;
            }
        }

        public bool IsDigit
        {
            get
            {
                if (index == text.Length)
                    return false;

                return char.IsDigit(Current);
            }
        }

        public bool IsHexDigit
        {
            get
            {
                if (index == text.Length)
                    return false;

                char c = Current;

                if (c >= '0' && c <= '9')
                    return true;
                if (c >= 'A' && c <= 'F')
                    return true;
                if (c >= 'a' && c <= 'f')
                    return true;

                return false;
            }
        }

        public bool KeepWhiteSpace
        {
            get
            {
                return keepWhiteSpace;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
                Reset();
            }
        }

        /// <summary>
        /// Looks one past Current without moving; it throws when fewer than two characters remain.
        /// </summary>
        public char Next
        {
            get
            {
                return text[index + 1];
            }
        }

        /// <summary>
        /// Returns the current character and advances; at the end the indexer throws.
        /// </summary>
        public char GetChar()
        {
            return text[index++];
        }

        /// <summary>
        /// Consumes the character even when it is not a digit, before the FormatException is
        /// thrown.
        /// </summary>
        public int GetDigit()
        {
            char c = GetChar();

            if (char.IsDigit(c))
                return c - '0';

            throw new System.FormatException(string.Format("Illegal decimal character: {0}", c));
        }

        /// <summary>
        /// Scans an optional sign, digits, an optional fraction and an optional exponent, then
        /// parses that span with the invariant culture. Example: "  -1.5e3,2" reads "-1.5e3",
        /// giving -1500, and stops at the comma. With "abc" the span is empty and double.Parse
        /// throws FormatException.
        /// </summary>
        public double GetDouble()
        {
            SkipWhiteSpace();

            int startIndex = index;
            
            if (index < text.Length && (text[index] == '+' || text[index] == '-'))
                index++;
            
            while (index < text.Length && char.IsDigit(text[index]))
                index++;
            
            if (index < text.Length && text[index] == '.')
            {
                index++;
                while (index < text.Length && char.IsDigit(text[index]))
                    index++;
            }
            
            if (index < text.Length && (text[index] == 'e' || text[index] == 'E'))
            {
                index++;
                if (index < text.Length && (text[index] == '+' || text[index] == '-'))
                    index++;
                
                while (index < text.Length && char.IsDigit(text[index]))
                    index++;
            }

            return double.Parse(text.Substring(startIndex, index - startIndex), System.Globalization.CultureInfo.InvariantCulture);
        }

        public List<double> GetDoubleList()
        {
            List<double> list = new List<double>();
            
            // At least one value is required; after optional whitespace, a comma continues the
            // list and anything else ends it.
            list.Add(GetDouble());
            SkipWhiteSpace();
            while (index < text.Length && text[index] == ',')
            {
                index++;
                list.Add(GetDouble());
                SkipWhiteSpace();
            }

            return list;
        }

        public int GetHexDigit()
        {
            char c = GetChar();

            if (c >= '0' && c <= '9')
                return c - '0';

            if (c >= 'A' && c <= 'F')
                return (c - 'A') + 10;

            if (c >= 'a' && c <= 'f')
                return (c - 'a') + 10;

            throw new System.FormatException(string.Format("Illegal hexadecimal character: {0}", c));
        }

        /// <summary>
        /// Reads at least one hex digit, then continues while the next character is hex: "1aG"
        /// gives 26 and stops at 'G'.
        /// </summary>
        public int GetHexInteger()
        {
            if (!keepWhiteSpace)
                SkipWhiteSpace();

            int integer = GetHexDigit();

            while (IsHexDigit)
                integer = (integer * 16) + GetHexDigit();

            return integer;
        }

        /// <summary>
        /// Reads exactly two hex digits: "7f" gives 127.
        /// </summary>
        public int GetHexPair()
        {
            return GetHexInteger(2);
        }

        /// <summary>
        /// Reads exactly the given number of characters and does not stop early, so a short or
        /// non-hex run throws FormatException.
        /// </summary>
        public int GetHexInteger(int digits)
        {
            if (!keepWhiteSpace)
                SkipWhiteSpace();

            int value = 0;

            while (digits-- > 0)
                value = (value * 16) + GetHexDigit();

            return value;
        }

        /// <summary>
        /// No sign is accepted, so a leading '-' throws FormatException from GetDigit; "42,7" gives
        /// 42 and stops at the comma.
        /// </summary>
        public int GetInteger()
        {
            if (!keepWhiteSpace)
                SkipWhiteSpace();

            int integer = GetDigit();

            while (IsDigit)
                integer = (integer * 10) + GetDigit();

            return integer;
        }

        /// <summary>
        /// Fixed-width decimal: GetInteger(3) on "0071" reads "007", giving 7, and leaves "1".
        /// </summary>
        public int GetInteger(int digits)
        {
            if (!keepWhiteSpace)
                SkipWhiteSpace();

            int value = 0;

            while (digits-- > 0)
                value = (value * 10) + GetDigit();

            return value;
        }

        /// <summary>
        /// Returns the text between double quotes, with no escape handling, and consumes the
        /// closing quote: "\"ab\" x" gives ab and leaves the index on the space. Without a closing
        /// quote the scan reaches the end and the indexer throws.
        /// </summary>
        public string GetString()
        {
            if (!keepWhiteSpace)
                SkipWhiteSpace();

            if (GetChar() != '\"')
                throw new System.Exception("Missing leading double-quote for string");
            
            int startIndex = index;
            while (GetChar() != '\"')
                ;

            // The index is one past the closing quote here, hence the extra minus one in the
            // length.
            return text.Substring(startIndex, index - startIndex - 1);
        }

        public List<int> GetIntegerList()
        {
            List<int> list = new List<int>();

            list.Add(GetInteger());
            if (!keepWhiteSpace)
                SkipWhiteSpace();

            // End is tested before Current so that a list ending at the end of the text stops
            // instead of throwing.
            while (!End && Current == ',')
            {
                GetChar();
                list.Add(GetInteger());
                if (!keepWhiteSpace)
                    SkipWhiteSpace();
            }

            return list;
        }

        public List<string> GetStringList()
        {
            List<string> list = new List<string>();

            list.Add(GetString());
            if (!keepWhiteSpace)
                SkipWhiteSpace();

            // Each element after a comma must again start with a double quote, after optional
            // whitespace.
            while (!End && Current == ',')
            {
                GetChar();
                list.Add(GetString());
                if (!keepWhiteSpace)
                    SkipWhiteSpace();
            }

            return list;
        }

        public void Reset()
        {
            index = 0;
        }

        /// <summary>
        /// Uses char.IsWhiteSpace, so tabs and line breaks are skipped as well, and stops at the
        /// end without throwing.
        /// </summary>
        public void SkipWhiteSpace()
        {
            while (index < text.Length && char.IsWhiteSpace(text[index]))
                index++;
        }
    }
}
