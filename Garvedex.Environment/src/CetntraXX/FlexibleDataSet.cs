/*
 * Maps a data set element for XmlSerializer: a type reference, an instance name, a date and
 * entries of several value kinds, each read from an element of the same name in the shared
 * namespace.
 */
namespace CetntraXX
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [XmlRoot(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
    public class FlexibleDataSet
    {
        [XmlElement(ElementName = "FlexibleDataSetTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleDataSetTypeRef { get; set; }

        [XmlElement(ElementName = "InstanceName", Namespace = "http://www.kairos-med.de")]
        public string InstanceName { get; set; }

        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }

        /// <summary>
        /// Repeated EnumerationValue elements sit directly under the data set with no wrapper
        /// element; the other list properties are mapped the same way.
        /// </summary>
        [XmlElement(ElementName = "EnumerationValue", Namespace = "http://www.kairos-med.de")]
        public List<EnumerationValue> EnumerationValue { get; set; }

        /// <summary>
        /// Unlike the value lists, only a single StringValue element is mapped here.
        /// </summary>
        [XmlElement(ElementName = "StringValue", Namespace = "http://www.kairos-med.de")]
        public StringValue StringValue { get; set; }

        [XmlElement(ElementName = "DateValue", Namespace = "http://www.kairos-med.de")]
        public List<DateValue> DateValue { get; set; }

        [XmlElement(ElementName = "IntegerValue", Namespace = "http://www.kairos-med.de")]
        public List<IntegerValue> IntegerValue { get; set; }

        [XmlElement(ElementName = "DecimalValue", Namespace = "http://www.kairos-med.de")]
        public List<DecimalValue> DecimalValue { get; set; }
    }
}
