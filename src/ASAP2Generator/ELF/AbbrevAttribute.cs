/*
 * Holds a pair of unsigned 32-bit codes, a name and a form, set through the two-argument
 * constructor or the properties; the empty constructor leaves both at zero.
 */
using System;

namespace ASAP2Generator.ELF
{
    public class AbbrevAttribute
    {
        private UInt32 name;
        private UInt32 form;

        public AbbrevAttribute(UInt32 name, UInt32 form)
        {
            this.name = name;
            this.form = form;
        }

        public AbbrevAttribute()
        {
        }

        public UInt32 Name
        {
            get { return name; }
            set { name = value; }
        }

        public UInt32 Form
        {
            get { return form; }
            set { form = value; }
        }
    }
}
