/*
 * XML-serializable description of one table column: its name, then its type, then its key
 * attributes, written as child elements in that order.
 */
namespace BaseUpdateLib
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "Column")]
    public class ColumnAttributes
    {
        [XmlElement(ElementName = "ColumnName", Order = 0)]
        public string ColumnName { get; set; }

        [XmlElement(ElementName = "ColumnType", Order = 1)]
        public ColumnType cType;

        [XmlElement(ElementName = "ColumnAttributes", Order = 2)]
        public KeyAttributes kAttributes;
    }
}
