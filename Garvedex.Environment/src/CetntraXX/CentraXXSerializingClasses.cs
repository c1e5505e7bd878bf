/*
 * Plain data classes that XmlSerializer maps onto elements of one shared XML namespace. They cover
 * a key/value ID, date-plus-precision records, and enumeration and string values that point at a
 * flexible value type. Every leaf is a string, so dates, precision codes and references are
 * neither parsed nor checked on the way in or out.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CetntraXX
{
    //IDContainer

    [XmlRoot(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
    public class FlexibleID
    {
        [XmlElement(ElementName = "key", Namespace = "http://www.kairos-med.de")]
        public string Key { get; set; }

        [XmlElement(ElementName = "value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Wraps exactly one FlexibleID child element; there is no collection here for several IDs.
    /// </summary>
    [XmlRoot(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
    public class IDContainer
    {
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }

    [XmlRoot(ElementName = "DateOfBirth", Namespace = "http://www.kairos-med.de")]
    public class DateOfBirth
    {
        /// <summary>
        /// Kept as text, so whatever date format the XML carries passes through unchanged.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }

        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Same shape as DateOfBirth under a different root name; the lowercase property still maps to
    /// a child element named "Date".
    /// </summary>
    [XmlRoot(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
    public class Date
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string date { get; set; }

        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    [XmlRoot(ElementName = "EnumerationValue", Namespace = "http://www.kairos-med.de")]
    public class EnumerationValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }

        /// <summary>
        /// XmlElement on a list makes each repeated UserDefinedCatalogEntryRef element one entry,
        /// with no wrapper element around them.
        /// </summary>
        [XmlElement(ElementName = "UserDefinedCatalogEntryRef", Namespace = "http://www.kairos-med.de")]
        public List<string> UserDefinedCatalogEntryRef { get; set; }

        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    [XmlRoot(ElementName = "StringValue", Namespace = "http://www.kairos-med.de")]
    public class StringValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }

        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }
}
