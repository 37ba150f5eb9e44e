/*
 * One row of a verbal conversion table, mapping an input value, or an input range from Input to
 * Input2, to an output text. int.MinValue in input2 marks it as unset, and Input2 then reads back
 * as Input, so a single-value row acts as a range of one.
 */
using System;

namespace ASAP2Generator
{
    [Serializable]
    public class VerbalConversionTableValue
    {
        // Fields
        private int input;
        private int input2 = int.MinValue;
        private string output;

        // Methods
        public VerbalConversionTableValue()
        {
        }

        public VerbalConversionTableValue(int input, string output)
        {
            this.Input = input;
            this.output = output;
        }

        public VerbalConversionTableValue(int input, int input2, string output)
        {
            this.input = input;
            this.input2 = input2;
            this.output = output;
        }

        // Properties
        public int Input
        {
            get {return this.input;}
            set
            {
                input = value;
                // Copies into input2 only while it is unset, so setting Input after Input2 keeps
                // the end of the range.
                if (this.input2 == int.MinValue)
                {
                    this.input2 = value;
                }
            }
        }

        public int Input2
        {
            get {
                if (this.input2 != int.MinValue)
                {
                    return this.input2;
                }
                return this.input;
            }
            set { this.input2 = value; }
        }

        public string Output
        {
            get {return this.output;}
            set {this.output = value;}
        }
    }
}
