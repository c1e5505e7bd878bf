/*
 * Maps the nested value of a date entry, keeping the date and its precision as unparsed strings.
 */
namespace CetntraXX
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
    public class Value
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }

        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
}
