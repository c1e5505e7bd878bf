/*
 * XML-serializable column type record with a type name, length, nullability flag and default
 * value, written as child elements in the Order 1 to 4 sequence.
 */
namespace BaseUpdateLib
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "ColumnType")]
    public class ColumnType
    {
        #region Properties

        [XmlElement(ElementName = "TypeName", DataType = "string", Order = 1)]
        public string TypeName { get; set; }

        [XmlElement(ElementName = "TypeLength", Order = 2)]
        public int TypeLength { get; set; }

        [XmlElement(ElementName = "IsNullable", Order = 3)]
        public bool IsNullable { get; set; }

        /// <summary>
        /// XmlSerializer leaves this element out of the output when DefaultValue is null.
        /// </summary>
        [XmlElement(ElementName = "DefaultValue", DataType = "string", Order = 4)]
        public string DefaultValue { get; set; }

        #endregion Properties
    }
}
