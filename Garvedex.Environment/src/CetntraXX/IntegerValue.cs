/*
 * Maps one integer entry for XmlSerializer as a type reference and its value.
 */
namespace CetntraXX
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "IntegerValue", Namespace = "http://www.kairos-med.de")]
    public class IntegerValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }

        /// <summary>
        /// Kept as a string, so the element text is not parsed as a number when read.
        /// </summary>
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }
}
