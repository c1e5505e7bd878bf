/*
 * Maps a nested XML sample-exchange document onto plain classes so
 * System.Xml.Serialization.XmlSerializer can read it into objects and write it back. The root
 * object holds a source string and effect data, which holds one patient data set whose sample data
 * lists master samples; a master sample can carry an aliquot group with one derived sample, and
 * both kinds of sample carry amounts, dates, an abstraction record and flexible data sets of typed
 * values. Every element is bound in one shared XML namespace, so a same-named element in another
 * namespace does not match any property. Leaf values such as amounts, dates and flags are kept as
 * raw strings, so parsing and validation fall to the caller. An absent element leaves its property
 * null, and a repeated element mapped to a List adds one item per occurrence.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
namespace CentraXX
{
    /// <summary>
    /// Wrapper used by both MasterSample and DerivedSample around a single FlexibleID child. The
    /// XmlRoot on this and the other nested classes only takes effect when the type is itself
    /// serialized as the document root; when it appears as a property, the XmlElement on the owning
    /// property sets the element name and namespace.
    /// </summary>
    [XmlRoot(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
    public class SampleIDContainer
    {
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }

    /// <summary>
    /// Volume and Unit stay text, so a volume written as 1.5 arrives as the string "1.5", and any
    /// numeric parsing, including which decimal separator is accepted, happens in the caller.
    /// InitialAmount, AbstractionAmount and Concentration have the same two members but are
    /// distinct types, so a value of one cannot be assigned to a property of another without
    /// copying the fields.
    /// </summary>
    [XmlRoot(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
    public class AmountRest
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public string Unit { get; set; }
    }

    /// <summary>
    /// Same Volume and Unit pair as AmountRest. MasterSample and DerivedSample hold both, so the
    /// initial amount and the remaining amount are read as two independent strings with no check
    /// that one relates to the other.
    /// </summary>
    [XmlRoot(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
    public class InitialAmount
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public string Unit { get; set; }
    }

    /// <summary>
    /// Date and Precision are both plain strings with no DateTime conversion, so a malformed date
    /// is accepted when the document is read and only fails where a caller parses it.
    /// </summary>
    [XmlRoot(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
    public class SamplingDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Same Date and Precision pair as SamplingDate, declared in the opposite order; the members
    /// bind by element name, so reading matches them by name.
    /// </summary>
    [XmlRoot(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
    public class RepositionDate
    {
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
    }

    /// <summary>
    /// Separate type from RepositionDate with identical members, so both dates can be present on
    /// one sample and are held independently.
    /// </summary>
    [XmlRoot(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de")]
    public class FirstRepositionDate
    {
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
    }

    /// <summary>
    /// Only Precision is bound here. Any other child element, such as a Date, has no matching
    /// property, so XmlSerializer skips it (raising its UnknownElement event), and it does not
    /// reach the object or a later write.
    /// </summary>
    [XmlRoot(ElementName = "DerivalDate", Namespace = "http://www.kairos-med.de")]
    public class DerivalDate
    {
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Amount taken in an abstraction, with the same text-only Volume and Unit pair as the other
    /// amount types.
    /// </summary>
    [XmlRoot(ElementName = "AbstractionAmount", Namespace = "http://www.kairos-med.de")]
    public class AbstractionAmount
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public string Unit { get; set; }
    }

    /// <summary>
    /// Date of an abstraction, again a raw Date string with a Precision string beside it.
    /// </summary>
    [XmlRoot(ElementName = "AbstractionDate", Namespace = "http://www.kairos-med.de")]
    public class AbstractionDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// The amount and the date are nested objects, while every reference here is the element's
    /// plain text. MasterSample and DerivedSample each expose this as a single property, so one
    /// abstraction per sample is bound.
    /// </summary>
    [XmlRoot(ElementName = "SampleAbstraction", Namespace = "http://www.kairos-med.de")]
    public class SampleAbstraction
    {
        [XmlElement(ElementName = "AbstractionId", Namespace = "http://www.kairos-med.de")]
        public string AbstractionId { get; set; }
        [XmlElement(ElementName = "AbstractionAmount", Namespace = "http://www.kairos-med.de")]
        public AbstractionAmount AbstractionAmount { get; set; }
        [XmlElement(ElementName = "AbstractionDate", Namespace = "http://www.kairos-med.de")]
        public AbstractionDate AbstractionDate { get; set; }
        [XmlElement(ElementName = "ReasonDetails", Namespace = "http://www.kairos-med.de")]
        public string ReasonDetails { get; set; }
        [XmlElement(ElementName = "ReceptacleRef", Namespace = "http://www.kairos-med.de")]
        public string ReceptacleRef { get; set; }
        [XmlElement(ElementName = "SampleDataTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleDataTypeRef { get; set; }
        [XmlElement(ElementName = "AbstractionRef", Namespace = "http://www.kairos-med.de")]
        public string AbstractionRef { get; set; }
        [XmlElement(ElementName = "AbstractionKind", Namespace = "http://www.kairos-med.de")]
        public string AbstractionKind { get; set; }
        [XmlElement(ElementName = "ReasonRef", Namespace = "http://www.kairos-med.de")]
        public string ReasonRef { get; set; }
    }

    /// <summary>
    /// Like DerivalDate, this binds only Precision. It is the type of FlexibleDataSet.Date, so a
    /// date text inside that element has no property to land in.
    /// </summary>
    [XmlRoot(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
    public class Date
    {
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// UserDefinedCatalogEntryRef is a List under XmlElement, so the entries appear as repeated
    /// sibling elements with no wrapper element, and each occurrence is appended in document order;
    /// three such elements give a list of three strings.
    /// </summary>
    [XmlRoot(ElementName = "EnumerationValue", Namespace = "http://www.kairos-med.de")]
    public class EnumerationValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "UserDefinedCatalogEntryRef", Namespace = "http://www.kairos-med.de")]
        public List<string> UserDefinedCatalogEntryRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    /// <summary>
    /// One typed record of flexible values. EnumerationValue and DecimalValue are Lists, so any
    /// number of those siblings are collected, while StringValue and DateValue are single
    /// properties, so one of each is bound.
    /// </summary>
    [XmlRoot(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
    public class FlexibleDataSet
    {
        [XmlElement(ElementName = "FlexibleDataSetTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleDataSetTypeRef { get; set; }
        [XmlElement(ElementName = "InstanceName", Namespace = "http://www.kairos-med.de")]
        public string InstanceName { get; set; }
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }
        [XmlElement(ElementName = "EnumerationValue", Namespace = "http://www.kairos-med.de")]
        public List<EnumerationValue> EnumerationValue { get; set; }
        [XmlElement(ElementName = "StringValue", Namespace = "http://www.kairos-med.de")]
        public StringValue StringValue { get; set; }
        [XmlElement(ElementName = "DateValue", Namespace = "http://www.kairos-med.de")]
        public DateValue DateValue { get; set; }
        [XmlElement(ElementName = "DecimalValue", Namespace = "http://www.kairos-med.de")]
        public List<DecimalValue> DecimalValue { get; set; }
    }

    /// <summary>
    /// A sample produced from a master sample, holding the same identity, amount and date blocks as
    /// MasterSample plus processing and delay references. HasChildren and UseSPREC are strings, so
    /// text such as "true" is not converted to a bool. FlexibleDataSet is a single property here,
    /// unlike the List on MasterSample.
    /// </summary>
    [XmlRoot(ElementName = "DerivedSample", Namespace = "http://www.kairos-med.de")]
    public class DerivedSample
    {
        [XmlElement(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
        public SampleIDContainer SampleIDContainer { get; set; }
        [XmlElement(ElementName = "SampleTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "OrganisationUnitTypeRef", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitTypeRef { get; set; }
        [XmlElement(ElementName = "SampleReceptacleTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleReceptacleTypeRef { get; set; }
        [XmlElement(ElementName = "HasChildren", Namespace = "http://www.kairos-med.de")]
        public string HasChildren { get; set; }
        [XmlElement(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
        public AmountRest AmountRest { get; set; }
        [XmlElement(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
        public InitialAmount InitialAmount { get; set; }
        [XmlElement(ElementName = "PostCentrifugationDelayRef", Namespace = "http://www.kairos-med.de")]
        public string PostCentrifugationDelayRef { get; set; }
        [XmlElement(ElementName = "PreCentrifugationDelayRef", Namespace = "http://www.kairos-med.de")]
        public string PreCentrifugationDelayRef { get; set; }
        [XmlElement(ElementName = "PrimarySampleContainerRef", Namespace = "http://www.kairos-med.de")]
        public string PrimarySampleContainerRef { get; set; }
        [XmlElement(ElementName = "SampleKind", Namespace = "http://www.kairos-med.de")]
        public string SampleKind { get; set; }
        [XmlElement(ElementName = "SecondProcessingRef", Namespace = "http://www.kairos-med.de")]
        public string SecondProcessingRef { get; set; }
        [XmlElement(ElementName = "StockProcessingRef", Namespace = "http://www.kairos-med.de")]
        public string StockProcessingRef { get; set; }
        [XmlElement(ElementName = "UseSPREC", Namespace = "http://www.kairos-med.de")]
        public string UseSPREC { get; set; }
        [XmlElement(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
        public SamplingDate SamplingDate { get; set; }
        [XmlElement(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
        public RepositionDate RepositionDate { get; set; }
        [XmlElement(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de")]
        public FirstRepositionDate FirstRepositionDate { get; set; }
        [XmlElement(ElementName = "DerivalDate", Namespace = "http://www.kairos-med.de")]
        public DerivalDate DerivalDate { get; set; }
        [XmlElement(ElementName = "SampleAbstraction", Namespace = "http://www.kairos-med.de")]
        public SampleAbstraction SampleAbstraction { get; set; }
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public FlexibleDataSet FlexibleDataSet { get; set; }
    }

    /// <summary>
    /// Groups derived samples under a master sample, but DerivedSample is a single property, so one
    /// derived sample per group is bound.
    /// </summary>
    [XmlRoot(ElementName = "AliquotGroup", Namespace = "http://www.kairos-med.de")]
    public class AliquotGroup
    {
        [XmlElement(ElementName = "SampleTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "HasChildren", Namespace = "http://www.kairos-med.de")]
        public string HasChildren { get; set; }
        [XmlElement(ElementName = "SampleKind", Namespace = "http://www.kairos-med.de")]
        public string SampleKind { get; set; }
        [XmlElement(ElementName = "DerivedSample", Namespace = "http://www.kairos-med.de")]
        public DerivedSample DerivedSample { get; set; }
    }

    /// <summary>
    /// Top-level sample entry. Its FlexibleDataSet is a List under XmlElement, so several sibling
    /// FlexibleDataSet elements each become one entry in document order. AliquotGroup,
    /// Concentration and SampleAbstraction are single properties.
    /// </summary>
    [XmlRoot(ElementName = "MasterSample", Namespace = "http://www.kairos-med.de")]
    public class MasterSample
    {
        [XmlElement(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
        public SampleIDContainer SampleIDContainer { get; set; }
        [XmlElement(ElementName = "SampleTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "OrganisationUnitTypeRef", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitTypeRef { get; set; }
        [XmlElement(ElementName = "SampleReceptacleTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleReceptacleTypeRef { get; set; }
        [XmlElement(ElementName = "HasChildren", Namespace = "http://www.kairos-med.de")]
        public string HasChildren { get; set; }
        [XmlElement(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
        public AmountRest AmountRest { get; set; }
        [XmlElement(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
        public InitialAmount InitialAmount { get; set; }
        [XmlElement(ElementName = "SampleKind", Namespace = "http://www.kairos-med.de")]
        public string SampleKind { get; set; }
        [XmlElement(ElementName = "UseSPREC", Namespace = "http://www.kairos-med.de")]
        public string UseSPREC { get; set; }
        [XmlElement(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
        public SamplingDate SamplingDate { get; set; }
        [XmlElement(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
        public RepositionDate RepositionDate { get; set; }
        [XmlElement(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de")]
        public FirstRepositionDate FirstRepositionDate { get; set; }
        [XmlElement(ElementName = "AliquotGroup", Namespace = "http://www.kairos-med.de")]
        public AliquotGroup AliquotGroup { get; set; }
        /// <summary>
        /// Repeated FlexibleDataSet elements are collected here; for example, two sibling elements
        /// give a list of two.
        /// </summary>
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public List<FlexibleDataSet> FlexibleDataSet { get; set; }
        [XmlElement(ElementName = "FixationTimeRef", Namespace = "http://www.kairos-med.de")]
        public string FixationTimeRef { get; set; }
        [XmlElement(ElementName = "StockTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string StockTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "TissueCollectionTypeRef", Namespace = "http://www.kairos-med.de")]
        public string TissueCollectionTypeRef { get; set; }
        [XmlElement(ElementName = "ColdIschemiaTimeRef", Namespace = "http://www.kairos-med.de")]
        public string ColdIschemiaTimeRef { get; set; }
        [XmlElement(ElementName = "WarmIschemiaTimeRef", Namespace = "http://www.kairos-med.de")]
        public string WarmIschemiaTimeRef { get; set; }
        [XmlElement(ElementName = "Concentration", Namespace = "http://www.kairos-med.de")]
        public Concentration Concentration { get; set; }
        [XmlElement(ElementName = "SampleAbstraction", Namespace = "http://www.kairos-med.de")]
        public SampleAbstraction SampleAbstraction { get; set; }
    }

    /// <summary>
    /// Same Volume and Unit text pair as the amount types, kept as its own type so
    /// MasterSample.Concentration cannot be mixed up with an amount property by assignment.
    /// </summary>
    [XmlRoot(ElementName = "Concentration", Namespace = "http://www.kairos-med.de")]
    public class Concentration
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public string Unit { get; set; }
    }

    /// <summary>
    /// Value is bound as text, and FlexibleValueTypeRef carries the reference naming which flexible
    /// value this is.
    /// </summary>
    [XmlRoot(ElementName = "StringValue", Namespace = "http://www.kairos-med.de")]
    public class StringValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Type of the Value element under DateValue only. StringValue and DecimalValue also have a
    /// Value element but bind it as a string, so the same element name takes a different shape
    /// depending on its parent.
    /// </summary>
    [XmlRoot(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
    public class Value
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Unlike StringValue and DecimalValue, its Value is a nested object carrying Date and
    /// Precision strings rather than a single text.
    /// </summary>
    [XmlRoot(ElementName = "DateValue", Namespace = "http://www.kairos-med.de")]
    public class DateValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public Value Value { get; set; }
    }

    /// <summary>
    /// Value stays a string, so "12.5" and "12,5" are both kept exactly as written, and any number
    /// conversion and its culture rules belong to the caller.
    /// </summary>
    [XmlRoot(ElementName = "DecimalValue", Namespace = "http://www.kairos-med.de")]
    public class DecimalValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Every MasterSample sibling element is appended to this List in document order.
    /// </summary>
    [XmlRoot(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
    public class SampleData
    {
        [XmlElement(ElementName = "MasterSample", Namespace = "http://www.kairos-med.de")]
        public List<MasterSample> MasterSample { get; set; }
    }

    /// <summary>
    /// Masterdata and OrganisationUnitRefs are bound as strings, so only their text content is
    /// mapped, while SampleData carries the structured sample tree.
    /// </summary>
    [XmlRoot(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
    public class PatientDataSet
    {
        [XmlElement(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
        public IDContainer IDContainer { get; set; }
        [XmlElement(ElementName = "Masterdata", Namespace = "http://www.kairos-med.de")]
        public string Masterdata { get; set; }
        [XmlElement(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
        public SampleData SampleData { get; set; }
        [XmlElement(ElementName = "OrganisationUnitRefs", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitRefs { get; set; }
    }

    /// <summary>
    /// Holds exactly one PatientDataSet as a single property.
    /// </summary>
    [XmlRoot(ElementName = "EffectData", Namespace = "http://www.kairos-med.de")]
    public class EffectData
    {
        [XmlElement(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
        public PatientDataSet PatientDataSet { get; set; }
    }

    /// <summary>
    /// Document root. A reader uses new XmlSerializer(typeof(CentraXXDataExchange)), and the
    /// document element must match this XmlRoot name and namespace for deserialization to accept
    /// it.
    /// </summary>
    [XmlRoot(ElementName = "CentraXXDataExchange", Namespace = "http://www.kairos-med.de")]
    public class CentraXXDataExchange
    {
        [XmlElement(ElementName = "Source", Namespace = "http://www.kairos-med.de")]
        public string Source { get; set; }
        [XmlElement(ElementName = "EffectData", Namespace = "http://www.kairos-med.de")]
        public EffectData EffectData { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        /// <summary>
        /// Binds the schemaLocation attribute from the XML Schema instance namespace as raw text;
        /// nothing here loads or checks the schema it names.
        /// </summary>
        [XmlAttribute(AttributeName = "schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }
    }
}
