/*
 * Holds persisted screen layout: the symbol-source panel's visibility and docking side, and a map
 * from column name to visible index. SerializableDictionary lets such a map pass through
 * XmlSerializer by writing each entry as a Key element followed by a Value element, then reading
 * the pairs back in the same order. FormulaValidator checks a control's formula text against a
 * character whitelist regex. It skips disabled controls and empty optional fields.
 */
using System;
using DevExpress.XtraBars.Docking;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using GarraLix.Validators;
using System.Collections;
namespace ASAP2Generator {

    /// <summary>
    /// Stuff that needs to be serialized
    /// </summary>
    [Serializable]
    public class ScreenDisplay
    {
        public DockVisibility SymbolSourcePanelVisable;
        public DockingStyle SymbolSourcePanDockingStype = DockingStyle.Left;
        public SerializableDictionary<string, int> columnIndex = new SerializableDictionary<string, int>();

        /// <summary>
        /// The indexer adds the column or overwrites its existing index.
        /// </summary>
        public void SetColumnIndex(string columnName, int visibleIndex)
        {
            columnIndex[columnName] = visibleIndex;
        }

    }


    /// <summary>
    ///  Dictionart: used for serializing structure in ScreenDisplay
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    [XmlRoot("Dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public SerializableDictionary() : base() { }
        public SerializableDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }
        public SerializableDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }
        public SerializableDictionary(int capacity) : base(capacity) { }
        public SerializableDictionary(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer) { }
        protected SerializableDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Expects the reader on the wrapper element's start tag. An empty wrapper is consumed and
        /// leaves the dictionary unchanged. Entries are added to any already present, so a repeated
        /// key throws ArgumentException.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                // For string keys and int values, each pair reads as
                // <Key><string>Name</string></Key><Value><int>2</int></Value>.
                reader.ReadStartElement("Key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("Value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                this.Add(key, value);

                // Skips whitespace so the loop test sees either the next Key or the wrapper's end
                // tag.
                reader.MoveToContent();
            }

            // Consumes the wrapper's end tag so the caller's reader continues after this element.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the pairs. The wrapper element's start and end tags come from the caller.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("Key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("Value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();
            }
        }

        #endregion
    }

    public class FormulaValidator : RegexValidator
    {
        /// <summary>
        /// Accepts one or more of x, X, digits, spaces, parentheses, %, *, |, &amp;, ~ and ^, plus
        /// the range +-/, which also takes ',' and '.'. So "X*2+1" passes and "sin(x)" fails.
        /// </summary>
        private const String pattern = "^[xX+-/%*|&~\\^\\(\\) 0-9]+$";
        /// <summary>
        /// Adds y, Y, n and N to the allowed characters. This pattern is chosen when bInverse is
        /// true.
        /// </summary>
        private const String pattern_inv = "^[xXyYnN+-/%*|&~\\^\\(\\) 0-9]+$";
        private bool optional;


        public FormulaValidator(Control control, String errorMessage, bool optional,bool bInverse)
            : base(control, bInverse?pattern_inv:pattern, errorMessage)
        {
            this.optional = optional;
        }

        /// <summary>
        /// A disabled control is never checked, and an optional field passes when empty. Otherwise
        /// the base regex check decides.
        /// </summary>
        public override void Validate()
        {
            if (this.Control.Enabled)
            {
                if (this.optional == false || String.IsNullOrEmpty(this.Text) == false)
                {
                    base.Validate();
                }
            }
        }

    }

}
