/*
 * Defines the XmlSerializer object model for a patient data exchange document. PatientDataExchange
 * is the root and holds EffectData, which holds a list of PatientDataSet entries; each entry
 * carries an IDContainer, Masterdata, SampleData made of MasterSample items, and further
 * references. Every element is bound to one XML namespace through XmlElement or XmlRoot. Element
 * names come from the XmlElement attributes where present, otherwise from the property names. Many
 * small classes share a Date-and-Precision or Volume-and-Unit layout and differ only in type name;
 * ExportStructHelper returns DateOfBirth, Date, IDContainer and SampleIDContainer instances of
 * this model.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garvedex.NortaDor
{
    /// <summary>
    /// XmlRoot sets the document element's name and namespace only when a type is serialized at the
    /// top. On the nested classes below it has effect only if that class is itself serialized as a
    /// root; as a member, the element name comes from the property.
    /// </summary>
    [XmlRoot(ElementName = "CentraXXDataExchange", Namespace = "http://www.kairos-med.de")]
    public class PatientDataExchange
    {
        /// <summary>
        /// Source is a plain string element, and XmlSerializer leaves it out when it is null.
        /// </summary>
        [XmlElement(ElementName = "Source", Namespace = "http://www.kairos-med.de")]
        public string Source { get; set; }
        [XmlElement(ElementName = "EffectData", Namespace = "http://www.kairos-med.de")]
        public EffectData EffectData { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        //ATTRIBUTIONS
        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        /// <summary>
        /// Lives in the XML Schema instance namespace, so it serializes as the standard
        /// schemaLocation attribute. That attribute's value pairs a namespace with the location of
        /// its schema.
        /// </summary>
        [XmlAttribute(AttributeName = "schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }
    }

    // #Process, 06.11.2019: new for GarveDex
    [XmlRoot(ElementName = "SampleProcessing", Namespace = "http://www.kairos-med.de")]
    public class SampleProcessing
    {
        /// <summary>
        /// This list has no XmlElement attribute, so XmlSerializer writes a wrapper element named
        /// ProcessData that holds one ProcessData element per item. The XmlElement-marked lists
        /// further down instead repeat their items with no wrapper. A null list is omitted.
        /// </summary>
        public List<ProcessData> ProcessData { get; set; }
    }

    [XmlRoot(ElementName = "AliquotProcessing", Namespace = "http://www.kairos-med.de")]
    public class AliquotProcessing
    {
        /// <summary>
        /// Has the same list shape as SampleProcessing; the two types differ only in their root
        /// name.
        /// </summary>
        public List<ProcessData> ProcessData { get; set; }
    }

    [XmlRoot(ElementName = "ProcessData", Namespace = "http://www.kairos-med.de")]
    public class ProcessData
    {
        /// <summary>
        /// None of these members carries an XmlElement attribute, so their element names are the
        /// property names and they are written in declaration order.
        /// </summary>
        public IDContainer IDContainer { get; set; }
        public ProcessTime ProcessTime { get; set; }
        /// <summary>
        /// ProcessKind and Comment are free strings, and nothing in this model restricts their
        /// values.
        /// </summary>
        public string ProcessKind { get; set; }
        public string Comment { get; set; }
    }

    [XmlRoot(ElementName = "ProcessDate", Namespace = "http://www.kairos-med.de")]
    public class ProcessDate
    {
        /// <summary>
        /// Date is a string, so whatever text the caller sets is written unchanged; no date parsing
        /// or formatting happens in this model.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    // #STUDY, 07.11.2019: new for GarveDex
    [XmlRoot(ElementName = "StudyAffilation", Namespace = "http://www.kairos-med.de")]
    public class StudyAffilation
    {
        /// <summary>
        /// Serializes like SampleProcessing.ProcessData: a StudyData wrapper element around one
        /// StudyData element per item.
        /// </summary>
        public List<StudyData> StudyData { get; set; }
    }

    [XmlRoot(ElementName = "StudyData", Namespace = "http://www.kairos-med.de")]
    public class StudyData
    {
        public IDContainer IDContainer { get; set; }
        public string Declaration { get; set; }
        /// <summary>
        /// Begin and end share the OperationDate type. Their element names come from the property
        /// names OperationBegin and OperationEnd, not from the XmlRoot on OperationDate.
        /// </summary>
        public OperationDate OperationBegin { get; set; }
        public OperationDate OperationEnd { get; set; }
        public string StudyAim { get; set; }
        public string Comment { get; set; }
    }

    [XmlRoot(ElementName = "DateOfBirth", Namespace = "http://www.kairos-med.de")]
    public class DateOfBirth
    {
        /// <summary>
        /// ExportStructHelper.GetDateOfBirth leaves Date null when the birth date is unknown, so
        /// this element is then absent and only Precision appears.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
    public class Date
    {
        /// <summary>
        /// The property is a lowercase date, but the XmlElement name makes the output element Date,
        /// matching the other date classes. ExportStructHelper.GetStartDate returns this type with
        /// Precision DAY or UNKNOWN.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    /// <summary>
    /// ValidFrom, ValidUntil, SamplingDate, RepositionDate, FirstRepositionDate, AbstractionDate,
    /// DerivalDate and SignedOn all repeat the Date and Precision layout. Because they are separate
    /// types, an element added to one does not appear in the others.
    /// </summary>
    [XmlRoot(ElementName = "ValidFrom", Namespace = "http://www.kairos-med.de")]
    public class ValidFrom
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "ValidUntil", Namespace = "http://www.kairos-med.de")]
    public class ValidUntil
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
    public class SamplingDate
    {
        /// <summary>
        /// MasterSample uses this type for its SamplingDate member, at Order 11.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
    public class RepositionDate
    {
        /// <summary>
        /// MasterSample writes RepositionDate at Order 14, directly before FirstRepositionDate at
        /// Order 15.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de")]
    public class FirstRepositionDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "AbstractionDate", Namespace = "http://www.kairos-med.de")]
    public class AbstractionDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "DerivalDate", Namespace = "http://www.kairos-med.de")]
    public class DerivalDate
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "SignedOn", Namespace = "http://www.kairos-med.de")]
    public class SignedOn
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    //Study affiliation
    [XmlRoot(ElementName = "OperationDate", Namespace = "http://www.kairos-med.de")]
    public class OperationDate
    {
        /// <summary>
        /// StudyData uses this one type for both OperationBegin and OperationEnd.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    //Process
    [XmlRoot(ElementName = "ProcessTime", Namespace = "http://www.kairos-med.de")]
    public class ProcessTime
    {
        /// <summary>
        /// ProcessData.ProcessTime uses this type. ProcessDate above has the same layout but is a
        /// separate type.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }
    [XmlRoot(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
    public class InitialAmount
    {
        /// <summary>
        /// Order 1 and 2 put Volume before Unit. Once any member sets Order, XmlSerializer requires
        /// Order on every serialized member of the type, so a new property here needs an Order
        /// value too. Volume is a string, so text in the point form that
        /// ExportStructHelper.GetVolume produces, such as 1.5, is written unchanged.
        /// </summary>
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de", Order = 1)]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de", Order = 2)]
        public string Unit { get; set; }
    }
    [XmlRoot(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
    public class AmountRest
    {
        /// <summary>
        /// Has the same Volume-then-Unit layout as InitialAmount. MasterSample writes AmountRest at
        /// Order 6, before InitialAmount at Order 7.
        /// </summary>
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de", Order = 1)]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de", Order = 2)]
        public string Unit { get; set; }
    }
    [XmlRoot(ElementName = "AbstractionAmount", Namespace = "http://www.kairos-med.de")]
    public class AbstractionAmount
    {
        /// <summary>
        /// Has the same ordered Volume-then-Unit pair as InitialAmount and AmountRest; as with
        /// them, every member needs an Order value.
        /// </summary>
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de", Order = 1)]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de", Order = 2)]
        public string Unit { get; set; }
    }
    [XmlRoot(ElementName = "Concentration", Namespace = "http://www.kairos-med.de")]
    public class Concentration
    {
        /// <summary>
        /// Reuses the Volume element name for the concentration's number, with Unit written after
        /// it.
        /// </summary>
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de", Order = 1)]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de", Order = 2)]
        public string Unit { get; set; }
    }
    [XmlRoot(ElementName = "DecimalValue", Namespace = "http://www.kairos-med.de")]
    public class DecimalValue
    {
        /// <summary>
        /// Value is a string, so the number's text form, such as decimal point versus comma,
        /// depends entirely on what the caller sets.
        /// </summary>
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }
    [XmlRoot(ElementName = "StringValue", Namespace = "http://www.kairos-med.de")]
    public class StringValue
    {
        /// <summary>
        /// A FlexibleDataSet holds at most one StringValue, because its property is a single object
        /// rather than a list.
        /// </summary>
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }
    [XmlRoot(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
    public class Value
    {
        /// <summary>
        /// This Date and Precision pair sits under DateValue, and the class name Value matches the
        /// element name DateValue gives it.
        /// </summary>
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
        /// <summary>
        /// The other typed values carry their Value as a string, but a DateValue holds a nested
        /// element with its own Date and Precision children.
        /// </summary>
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public Value Value { get; set; }
    }
    [XmlRoot(ElementName = "IntegerValue", Namespace = "http://www.kairos-med.de")]
    public class IntegerValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        /// <summary>
        /// The integer is carried as text, and no numeric check is made in this model.
        /// </summary>
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }
    [XmlRoot(ElementName = "EnumerationValue", Namespace = "http://www.kairos-med.de")]
    public class EnumerationValue
    {
        [XmlElement(ElementName = "FlexibleValueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleValueTypeRef { get; set; }
        /// <summary>
        /// XmlElement on a List writes each entry as a separate UserDefinedCatalogEntryRef element
        /// directly inside EnumerationValue, with no wrapper. An empty list writes none.
        /// </summary>
        [XmlElement(ElementName = "UserDefinedCatalogEntryRef", Namespace = "http://www.kairos-med.de")]
        public List<string> UserDefinedCatalogEntryRef { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }
    [XmlRoot(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
    public class FlexibleID
    {
        /// <summary>
        /// The element names key and value are lowercase, while most names in this model are
        /// capitalized. XML names are case-sensitive, so changing the case changes the element
        /// name. Order puts key before value.
        /// </summary>
        [XmlElement(ElementName = "key", Namespace = "http://www.kairos-med.de", Order = 1)]
        public string Key { get; set; }
        [XmlElement(ElementName = "value", Namespace = "http://www.kairos-med.de", Order = 2)]
        public string Value { get; set; }
    }
    [XmlRoot(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
    public class FlexibleDataSet
    {
        /// <summary>
        /// Lists marked with XmlElement repeat their element once per item. A FlexibleDataSet can
        /// therefore carry several EnumerationValue, DateValue, IntegerValue and DecimalValue
        /// entries, written in member order.
        /// </summary>
        [XmlElement(ElementName = "FlexibleDataSetTypeRef", Namespace = "http://www.kairos-med.de")]
        public string FlexibleDataSetTypeRef { get; set; }
        [XmlElement(ElementName = "InstanceName", Namespace = "http://www.kairos-med.de")]
        public string InstanceName { get; set; }
        /// <summary>
        /// Uses the same Date class that ExportStructHelper.GetStartDate returns.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }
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

    [XmlRoot(ElementName = "EffectData", Namespace = "http://www.kairos-med.de")]
    public class EffectData
    {
        /// <summary>
        /// Each PatientDataSet is written as a direct child of EffectData, with no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
        public List<PatientDataSet> PatientDataSet { get; set; }
    }
    [XmlRoot(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
    public class PatientDataSet
    {
        [XmlElement(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
        public IDContainer IDContainer { get; set; }
        [XmlElement(ElementName = "Masterdata", Namespace = "http://www.kairos-med.de")]
        public Masterdata Masterdata { get; set; }
        [XmlElement(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
        public SampleData SampleData { get; set; }
        /// <summary>
        /// Despite the plural name this is a single string element, so one string value is written.
        /// </summary>
        [XmlElement(ElementName = "OrganisationUnitRefs", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitRefs { get; set; }
        [XmlElement(ElementName = "Consent", Namespace = "http://www.kairos-med.de")]
        public Consent Consent { get; set; }
        /// <summary>
        /// Written as an attribute of PatientDataSet rather than as a child element. Being a
        /// string, it is left out when null and otherwise written exactly as set.
        /// </summary>
        [XmlAttribute(AttributeName = "deleteBeforeImport")]
        public string DeleteBeforeImport { get; set; }
    }
    [XmlRoot(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
    public class IDContainer
    {
        /// <summary>
        /// Has the same single-FlexibleID layout as SampleIDContainer.
        /// ExportStructHelper.GetFlexibleID builds one or the other depending on the overload.
        /// </summary>
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }
    [XmlRoot(ElementName = "Masterdata", Namespace = "http://www.kairos-med.de")]
    public class Masterdata
    {
        /// <summary>
        /// ExportStructHelper.GetDateOfBirth returns this type, with Precision set to UNKNOWN or
        /// YEAR.
        /// </summary>
        [XmlElement(ElementName = "DateOfBirth", Namespace = "http://www.kairos-med.de")]
        public DateOfBirth DateOfBirth { get; set; }
        [XmlElement(ElementName = "Gender", Namespace = "http://www.kairos-med.de")]
        public string Gender { get; set; }
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public List<FlexibleDataSet> FlexibleDataSet { get; set; }
    }
    [XmlRoot(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
    public class SampleData
    {
        /// <summary>
        /// MasterSample entries repeat directly inside SampleData, one element per list item.
        /// </summary>
        [XmlElement(ElementName = "MasterSample", Namespace = "http://www.kairos-med.de")]
        public List<MasterSample> MasterSample { get; set; }
    }
    [XmlRoot(ElementName = "MasterSample", Namespace = "http://www.kairos-med.de")]
    public class MasterSample
    {
        /// <summary>
        /// All 23 members carry an explicit Order, which fixes the output sequence from
        /// SampleIDContainer first to SampleProcessing last. Adding an element means choosing its
        /// Order number and keeping every member numbered.
        /// </summary>
        [XmlElement(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de", Order = 1)]
        public SampleIDContainer SampleIDContainer { get; set; }
        [XmlElement(ElementName = "SampleTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de", Order = 2)]
        public string SampleTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "OrganisationUnitTypeRef", Namespace = "http://www.kairos-med.de", Order = 3)]
        public string OrganisationUnitTypeRef { get; set; }
        [XmlElement(ElementName = "SampleReceptacleTypeRef", Namespace = "http://www.kairos-med.de", Order = 4)]
        public string SampleReceptacleTypeRef { get; set; }
        /// <summary>
        /// HasChildren is a string rather than a bool, so its text is written exactly as the caller
        /// sets it.
        /// </summary>
        [XmlElement(ElementName = "HasChildren", Namespace = "http://www.kairos-med.de", Order = 5)]
        public string HasChildren { get; set; }
        [XmlElement(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de", Order = 6)]
        public AmountRest AmountRest { get; set; }
        [XmlElement(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de", Order = 7)]
        public InitialAmount InitialAmount { get; set; }
        [XmlElement(ElementName = "SampleKind", Namespace = "http://www.kairos-med.de", Order = 8)]
        public string SampleKind { get; set; }
        [XmlElement(ElementName = "Concentration", Namespace = "http://www.kairos-med.de", Order = 9)]
        public Concentration Concentration { get; set; }
        [XmlElement(ElementName = "UseSPREC", Namespace = "http://www.kairos-med.de", Order = 10)]
        public string UseSPREC { get; set; }
        [XmlElement(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de", Order = 11)]
        public SamplingDate SamplingDate { get; set; }
        [XmlElement(ElementName = "Comment", Namespace = "http://www.kairos-med.de", Order = 12)]
        public string Comment { get; set; }
        [XmlElement(ElementName = "ConsentRef", Namespace = "http://www.kairos-med.de", Order = 13)]
        public string ConsentRef { get; set; }
        [XmlElement(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de", Order = 14)]
        public RepositionDate RepositionDate { get; set; }
        [XmlElement(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de", Order = 15)]
        public FirstRepositionDate FirstRepositionDate { get; set; }
        [XmlElement(ElementName = "AliquotGroup", Namespace = "http://www.kairos-med.de", Order = 16)]
        public AliquotGroup AliquotGroup { get; set; }
        /// <summary>
        /// Because it combines XmlElement with a List, each FlexibleDataSet item is written as its
        /// own element at position 17, not inside a wrapper.
        /// </summary>
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de", Order = 17)]
        public List<FlexibleDataSet> FlexibleDataSet { get; set; }
        [XmlElement(ElementName = "FixationTimeRef", Namespace = "http://www.kairos-med.de", Order = 18)]
        public string FixationTimeRef { get; set; }
        [XmlElement(ElementName = "StockTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de", Order = 19)]
        public string StockTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "TissueCollectionTypeRef", Namespace = "http://www.kairos-med.de", Order = 20)]
        public string TissueCollectionTypeRef { get; set; }
        [XmlElement(ElementName = "ColdIschemiaTimeRef", Namespace = "http://www.kairos-med.de", Order = 21)]
        public string ColdIschemiaTimeRef { get; set; }
        [XmlElement(ElementName = "WarmIschemiaTimeRef", Namespace = "http://www.kairos-med.de", Order = 22)]
        public string WarmIschemiaTimeRef { get; set; }
        // # Process, 06.11.2019: new for GarveDex
        [XmlElement(ElementName = "SampleProcessing", Namespace = "http://www.kairos-med.de", Order = 23)]
        public SampleProcessing SampleProcessing { get; set; }

    }
    [XmlRoot(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
    public class SampleIDContainer
    {
        /// <summary>
        /// The two-argument GetFlexibleID in ExportStructHelper returns this type, and MasterSample
        /// writes it at Order 1.
        /// </summary>
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }
}
