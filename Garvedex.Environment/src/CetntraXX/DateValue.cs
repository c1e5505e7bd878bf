/*
 * Maps one date entry for XmlSerializer as a type reference string plus a nested Value element
 * that holds the date and its precision.
 */
namespace CetntraXX
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "DateValue", Namespace = "http://www.kairos-med.de")]
    public class DateValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }

        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public Value Value { get; set; }
    }
}
