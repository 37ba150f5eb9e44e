/*
 * Serializable pair that links an array name to an enum name, each exposed through a read-write
 * property.
 */
using System;
using System.Xml.Serialization;

namespace ASAP2Generator.Ieee695
{
    [Serializable]
    public class EnumAssociation
    {
        private string arrayName;
        private string enumName;

        public string ArrayName
        {
            get { return arrayName; }
            set { arrayName = value; }
        }

        public string EnumName
        {
            get { return enumName; }
            set { enumName = value; }
        }


        public EnumAssociation(string arrayName, string enumName)
        {
            this.arrayName = arrayName;
            this.enumName = enumName;
        }
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; both names stay null until set.
        /// </summary>
        public EnumAssociation()
        {
            ;
        }
    }
}
