/*
 * Describes an enumerated type: a name passed to the Type base, a size, and a list of constants
 * that callers fill through Constants, which returns the live list and not a copy.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.Ieee695
{
    public class Enumeration : Type
    {
        #region Private Member Variables
        private List<EnumerationConstant> constants = new List<EnumerationConstant>();
        private int size;
        #endregion

        #region Class Constructors
        public Enumeration(string name, int size) : base(name)
        {
            this.size = size;
        }

        /// <summary>
        /// Leaves size at zero and uses the base's parameterless constructor; the constants list is
        /// still created by its field initializer.
        /// </summary>
        public Enumeration() { }
        #endregion

        #region Public Properties
        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public List<EnumerationConstant> Constants
        {
            get { return constants; }
        }
        #endregion
    }

}
