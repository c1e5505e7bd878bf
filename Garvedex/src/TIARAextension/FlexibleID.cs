/*
 * Classes for System.Xml.Serialization that describe the element tree of a patient export. A
 * Masterdata block holds the birth date, gender and flexible data sets. Episode blocks hold IDs, a
 * validity date, data sets, a surgery and pathogens. The XmlSerializer maps each property to a
 * child element through its ElementName, so renaming a C# property leaves the XML as it is, while
 * changing an ElementName changes the format. All values are held as strings, including dates,
 * integers and decimals, so the serializer copies their text unchanged and any parsing or
 * formatting falls to the code that fills them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garvedex.TIARAextension
{
    /// <summary>
    /// XmlRoot takes effect only when a FlexibleID is serialized as the document root. When it sits
    /// inside IDContainer or EpisodeIDContainer, the XmlElement attribute on that property sets the
    /// element name and namespace instead.
    /// </summary>
    [XmlRoot(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
    public class FlexibleID
    {
        [XmlElement(ElementName = "key", Namespace = "http://www.kairos-med.de")]
        public string Key { get; set; }
        [XmlElement(ElementName = "value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    /// <summary>
    /// IDContainer and EpisodeIDContainer have the same shape, one FlexibleID each, and differ only
    /// in the root element name they declare.
    /// </summary>
    [XmlRoot(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
    public class IDContainer
    {
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }

    /// <summary>
    /// DateOfBirth, Date, Value and ValidFrom each carry the same Date and Precision pair as
    /// separate types, so a change to that pair must be repeated in every one of them.
    /// </summary>
    [XmlRoot(ElementName = "DateOfBirth", Namespace = "http://www.kairos-med.de")]
    public class DateOfBirth
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    [XmlRoot(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
    public class Date
    {
        /// <summary>
        /// The property is lower case because C# forbids a member with the same name as its
        /// enclosing type. The XML still names it Date, which gives a Date element nested inside a
        /// Date element.
        /// </summary>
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
        /// With XmlElement on a List, each entry is written as a repeated sibling element with no
        /// wrapper element around them. A null list writes nothing.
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
        /// EnumerationValue, DateValue, IntegerValue and DecimalValue are lists and may repeat
        /// within one data set. StringValue and Date are single properties and hold at most one
        /// element each.
        /// </summary>
        [XmlElement(ElementName = "EnumerationValue", Namespace = "http://www.kairos-med.de")]
        public List<EnumerationValue> EnumerationValue { get; set; }
        [XmlElement(ElementName = "StringValue", Namespace = "http://www.kairos-med.de")]
        public StringValue StringValue { get; set; }
        [XmlElement(ElementName = "DateValue", Namespace = "http://www.kairos-med.de")]
        public List<DateValue> DateValue { get; set; }
        [XmlElement(ElementName = "IntegerValue", Namespace = "http://www.kairos-med.de")]
        public List<IntegerValue> IntegerValue { get; set; }
        [XmlElement(ElementName = "DecimalValue", Namespace = "http://www.kairos-med.de")]
        public List<DecimalValue> DecimalValue { get; set; }
    }

    [XmlRoot(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
    public class Value
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "DateValue", Namespace = "http://www.kairos-med.de")]
    public class DateValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public Value Value { get; set; }
    }
    [XmlRoot(ElementName = "IntegerValue", Namespace = "http://www.kairos-med.de")]
    public class IntegerValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        /// <summary>
        /// Value is a string, so text such as "12" or "3.5" is written and read verbatim, with no
        /// culture-based number conversion by the serializer.
        /// </summary>
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    [XmlRoot(ElementName = "Masterdata", Namespace = "http://www.kairos-med.de")]
    public class Masterdata
    {
        [XmlElement(ElementName = "DateOfBirth", Namespace = "http://www.kairos-med.de")]
        public DateOfBirth DateOfBirth { get; set; }
        [XmlElement(ElementName = "Gender", Namespace = "http://www.kairos-med.de")]
        public string Gender { get; set; }
        /// <summary>
        /// Masterdata can carry several FlexibleDataSet elements side by side, in the same
        /// repeated-sibling form as the lists in FlexibleDataSet.
        /// </summary>
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public List<FlexibleDataSet> FlexibleDataSet { get; set; }
    }

    [XmlRoot(ElementName = "EpisodeIDContainer", Namespace = "http://www.kairos-med.de")]
    public class EpisodeIDContainer
    {
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }

    [XmlRoot(ElementName = "ValidFrom", Namespace = "http://www.kairos-med.de")]
    public class ValidFrom
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    [XmlRoot(ElementName = "DecimalValue", Namespace = "http://www.kairos-med.de")]
    public class DecimalValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    [XmlRoot(ElementName = "Episode", Namespace = "http://www.kairos-med.de")]
    public class Episode
    {
        [XmlElement(ElementName = "EpisodeIDContainer", Namespace = "http://www.kairos-med.de")]
        public EpisodeIDContainer EpisodeIDContainer { get; set; }
        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public string EpisodeRef { get; set; }
        [XmlElement(ElementName = "HabitationRef", Namespace = "http://www.kairos-med.de")]
        public string HabitationRef { get; set; }
        [XmlElement(ElementName = "StayTypeRef", Namespace = "http://www.kairos-med.de")]
        public string StayTypeRef { get; set; }
        [XmlElement(ElementName = "ValidFrom", Namespace = "http://www.kairos-med.de")]
        public ValidFrom ValidFrom { get; set; }
        /// <summary>
        /// Episode reuses the FlexibleDataSet type from Masterdata, so any change to that type
        /// alters both blocks.
        /// </summary>
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public List<FlexibleDataSet> FlexibleDataSet { get; set; }
        [XmlElement(ElementName = "Surgery", Namespace = "http://www.kairos-med.de")]
        public Surgery Surgery { get; set; }
        /// <summary>
        /// CHEMOTHERAPY is a plain text element with an upper-case name, unlike the structured
        /// children around it.
        /// </summary>
        [XmlElement(ElementName = "CHEMOTHERAPY", Namespace = "http://www.kairos-med.de")]
        public string CHEMOTHERAPY { get; set; }
        [XmlElement(ElementName = "Pathogen", Namespace = "http://www.kairos-med.de")]
        public List<Pathogen> Pathogen { get; set; }
    }

}

namespace Garvedex.TIARAextension
{
    /// <summary>
    /// Unlike every other class here, Surgery and its properties name no XML namespace. The Surgery
    /// element still gets its namespace from the XmlElement attribute on Episode.Surgery, but its
    /// own child elements are not bound to that namespace by these attributes.
    /// </summary>
    [XmlRoot(ElementName = "Surgery")]
    public class Surgery
    {
        [XmlElement(ElementName = "SURGERY_CODE")]
        public string SURGERY_CODE { get; set; }
        [XmlElement(ElementName = "SURGERY_CODESYS")]
        public string SURGERY_CODESYS { get; set; }
        /// <summary>
        /// SURGERY_DATE reuses the Date class, so inside it the nested Date and Precision elements
        /// keep the namespace set on Date's own properties.
        /// </summary>
        [XmlElement(ElementName = "SURGERY_DATE")]
        public Date SURGERY_DATE { get; set; }
    }
}
