/*
 * Maps a data-exchange XML document onto plain classes so XmlSerializer can read or write it. The
 * root type carries a Source string and an EffectData wrapper, which holds a single
 * PatientDataSet. That set nests identifiers, master data, one episode, one diagnosis, a list of
 * samples, one consent and an import attribute. Every element is bound to the same XML namespace
 * with an element name equal to its property name, so renaming a property keeps the XML intact but
 * changing an ElementName breaks matching with existing documents. Dates, amounts and flags stay
 * as the text found in the XML, so nothing here parses or checks a value.
 */
using System;
using System.Runtime;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace CetntraXX
{
    /// <summary>
    /// XmlRoot only matters if Masterdata is serialized on its own; inside the root document, the
    /// XmlElement on the owning property names this element.
    /// </summary>
    [XmlRoot(ElementName = "Masterdata", Namespace = "http://www.kairos-med.de")]
    public class Masterdata
    {
        [XmlElement(ElementName = "DateOfBirth", Namespace = "http://www.kairos-med.de")]
        public DateOfBirth DateOfBirth { get; set; }
        [XmlElement(ElementName = "Gender", Namespace = "http://www.kairos-med.de")]
        public string Gender { get; set; }
        /// <summary>
        /// The list carries XmlElement rather than XmlArray, so each FlexibleDataSet is a repeated
        /// sibling element directly under Masterdata with no wrapper element, written in list
        /// order.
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

    /// <summary>
    /// ValidFrom is shared by Episode and Consent, so changing its members changes both elements in
    /// the XML.
    /// </summary>
    [XmlRoot(ElementName = "ValidFrom", Namespace = "http://www.kairos-med.de")]
    public class ValidFrom
    {
        /// <summary>
        /// Date is raw text, so whatever date format the document uses passes through unchanged,
        /// and Precision is carried beside it without being applied to it.
        /// </summary>
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Both members are strings, so a value such as 12.50 round-trips as the exact text 12.50
    /// instead of being reformatted by a numeric conversion.
    /// </summary>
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
        /// <summary>
        /// The reference fields are plain text; Diagnosis and MasterSample also carry an EpisodeRef
        /// string, and nothing in these classes checks that those values match this one.
        /// </summary>
        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public string EpisodeRef { get; set; }
        [XmlElement(ElementName = "HabitationRef", Namespace = "http://www.kairos-med.de")]
        public string HabitationRef { get; set; }
        [XmlElement(ElementName = "StayTypeRef", Namespace = "http://www.kairos-med.de")]
        public string StayTypeRef { get; set; }
        [XmlElement(ElementName = "ValidFrom", Namespace = "http://www.kairos-med.de")]
        public ValidFrom ValidFrom { get; set; }
        /// <summary>
        /// This is the same unwrapped list mapping as in Masterdata, so FlexibleDataSet elements
        /// sit directly inside Episode.
        /// </summary>
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public List<FlexibleDataSet> FlexibleDataSet { get; set; }
    }

    [XmlRoot(ElementName = "IcdCatalogRef", Namespace = "http://www.kairos-med.de")]
    public class IcdCatalogRef
    {
        [XmlElement(ElementName = "Kind", Namespace = "http://www.kairos-med.de")]
        public string Kind { get; set; }
        [XmlElement(ElementName = "Version", Namespace = "http://www.kairos-med.de")]
        public string Version { get; set; }
    }

    [XmlRoot(ElementName = "IcdEntryRef", Namespace = "http://www.kairos-med.de")]
    public class IcdEntryRef
    {
        [XmlElement(ElementName = "Code", Namespace = "http://www.kairos-med.de")]
        public string Code { get; set; }
        [XmlElement(ElementName = "Kind", Namespace = "http://www.kairos-med.de")]
        public string Kind { get; set; }
        [XmlElement(ElementName = "IcdCatalogRef", Namespace = "http://www.kairos-med.de")]
        public IcdCatalogRef IcdCatalogRef { get; set; }
    }

    /// <summary>
    /// DiagnosisChild has the same members as Diagnosis except the nested child, so nesting stops
    /// after one level.
    /// </summary>
    [XmlRoot(ElementName = "DiagnosisChild", Namespace = "http://www.kairos-med.de")]
    public class DiagnosisChild
    {
        [XmlElement(ElementName = "DiagnosisCode", Namespace = "http://www.kairos-med.de")]
        public string DiagnosisCode { get; set; }
        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public string EpisodeRef { get; set; }
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }
        [XmlElement(ElementName = "MainDiagnosis", Namespace = "http://www.kairos-med.de")]
        public string MainDiagnosis { get; set; }
        [XmlElement(ElementName = "IcdEntryRef", Namespace = "http://www.kairos-med.de")]
        public IcdEntryRef IcdEntryRef { get; set; }
    }

    [XmlRoot(ElementName = "Diagnosis", Namespace = "http://www.kairos-med.de")]
    public class Diagnosis
    {
        [XmlElement(ElementName = "DiagnosisCode", Namespace = "http://www.kairos-med.de")]
        public string DiagnosisCode { get; set; }
        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public string EpisodeRef { get; set; }
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }
        /// <summary>
        /// MainDiagnosis is kept as text, so a value like true is not converted to a bool here.
        /// </summary>
        [XmlElement(ElementName = "MainDiagnosis", Namespace = "http://www.kairos-med.de")]
        public string MainDiagnosis { get; set; }
        /// <summary>
        /// This is mapped as a single object, not a list, so a Diagnosis holds at most one child in
        /// the object model.
        /// </summary>
        [XmlElement(ElementName = "DiagnosisChild", Namespace = "http://www.kairos-med.de")]
        public DiagnosisChild DiagnosisChild { get; set; }
        [XmlElement(ElementName = "IcdEntryRef", Namespace = "http://www.kairos-med.de")]
        public IcdEntryRef IcdEntryRef { get; set; }
    }

    [XmlRoot(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
    public class SampleIDContainer
    {
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }

    [XmlRoot(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
    public class AmountRest
    {
        /// <summary>
        /// Volume and Unit are separate strings, so any arithmetic needs Volume parsed first and
        /// read together with its Unit; InitialAmount has the same shape but is a distinct type, so
        /// moving values between the two means copying both fields.
        /// </summary>
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public string Unit { get; set; }
    }

    [XmlRoot(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
    public class InitialAmount
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public string Unit { get; set; }
    }

    /// <summary>
    /// Only Precision is mapped, so when a document is read, any other child of SamplingDate is
    /// skipped as an unknown node.
    /// </summary>
    [XmlRoot(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
    public class SamplingDate
    {
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Each sample is one entry in SampleData. EpisodeRef and ConsentRef are held as text and are
    /// not checked against Episode or Consent.
    /// </summary>
    [XmlRoot(ElementName = "MasterSample", Namespace = "http://www.kairos-med.de")]
    public class MasterSample
    {
        [XmlElement(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
        public SampleIDContainer SampleIDContainer { get; set; }
        [XmlElement(ElementName = "SampleTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public string EpisodeRef { get; set; }
        [XmlElement(ElementName = "OrganisationUnitTypeRef", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitTypeRef { get; set; }
        [XmlElement(ElementName = "SampleReceptacleTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleReceptacleTypeRef { get; set; }
        [XmlElement(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
        public AmountRest AmountRest { get; set; }
        [XmlElement(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
        public InitialAmount InitialAmount { get; set; }
        [XmlElement(ElementName = "SampleKind", Namespace = "http://www.kairos-med.de")]
        public string SampleKind { get; set; }
        [XmlElement(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
        public SamplingDate SamplingDate { get; set; }
        [XmlElement(ElementName = "ConsentRef", Namespace = "http://www.kairos-med.de")]
        public string ConsentRef { get; set; }
    }

    [XmlRoot(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
    public class SampleData
    {
        /// <summary>
        /// Each MasterSample element becomes one list item; because the list uses XmlElement,
        /// SampleData itself is the only container element.
        /// </summary>
        [XmlElement(ElementName = "MasterSample", Namespace = "http://www.kairos-med.de")]
        public List<MasterSample> MasterSample { get; set; }
    }

    [XmlRoot(ElementName = "SignedOn", Namespace = "http://www.kairos-med.de")]
    public class SignedOn
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// As with SamplingDate, only Precision is mapped, so any other child element is skipped on
    /// reading.
    /// </summary>
    [XmlRoot(ElementName = "ValidUntil", Namespace = "http://www.kairos-med.de")]
    public class ValidUntil
    {
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Consent holds its own ConsentRef plus three dated parts: SignedOn and ValidFrom have Date
    /// and Precision, while ValidUntil has only Precision.
    /// </summary>
    [XmlRoot(ElementName = "Consent", Namespace = "http://www.kairos-med.de")]
    public class Consent
    {
        [XmlElement(ElementName = "ConsentRef", Namespace = "http://www.kairos-med.de")]
        public string ConsentRef { get; set; }
        [XmlElement(ElementName = "ConsentType", Namespace = "http://www.kairos-med.de")]
        public string ConsentType { get; set; }
        [XmlElement(ElementName = "SignedOn", Namespace = "http://www.kairos-med.de")]
        public SignedOn SignedOn { get; set; }
        [XmlElement(ElementName = "ValidFrom", Namespace = "http://www.kairos-med.de")]
        public ValidFrom ValidFrom { get; set; }
        [XmlElement(ElementName = "ValidUntil", Namespace = "http://www.kairos-med.de")]
        public ValidUntil ValidUntil { get; set; }
    }

    /// <summary>
    /// After reading, a missing element leaves the matching property null; when writing, a null
    /// property is left out of the output.
    /// </summary>
    [XmlRoot(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
    public class PatientDataSet
    {
        [XmlElement(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
        public IDContainer IDContainer { get; set; }
        [XmlElement(ElementName = "Masterdata", Namespace = "http://www.kairos-med.de")]
        public Masterdata Masterdata { get; set; }
        [XmlElement(ElementName = "Episode", Namespace = "http://www.kairos-med.de")]
        public Episode Episode { get; set; }
        [XmlElement(ElementName = "Diagnosis", Namespace = "http://www.kairos-med.de")]
        public Diagnosis Diagnosis { get; set; }
        [XmlElement(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
        public SampleData SampleData { get; set; }
        /// <summary>
        /// This is a single text element, so if it carries several references they stay packed
        /// inside one string.
        /// </summary>
        [XmlElement(ElementName = "OrganisationUnitRefs", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitRefs { get; set; }
        [XmlElement(ElementName = "Consent", Namespace = "http://www.kairos-med.de")]
        public Consent Consent { get; set; }
        /// <summary>
        /// This is read from an unqualified attribute and is not parsed, so values such as true and
        /// True stay distinct strings.
        /// </summary>
        [XmlAttribute(AttributeName = "deleteBeforeImport")]
        public string DeleteBeforeImport { get; set; }
    }

    [XmlRoot(ElementName = "EffectData", Namespace = "http://www.kairos-med.de")]
    public class EffectData
    {
        [XmlElement(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
        public PatientDataSet PatientDataSet { get; set; }
    }

    /// <summary>
    /// The name and namespace here must match the document's top element, or
    /// XmlSerializer.Deserialize throws an InvalidOperationException.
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
        /// <summary>
        /// Because it is placed in the xmlns namespace, this maps to the xmlns:xsi declaration that
        /// supplies the prefix used by schemaLocation.
        /// </summary>
        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        /// <summary>
        /// This maps to xsi:schemaLocation because its namespace is the XML Schema instance
        /// namespace; the value is written exactly as given.
        /// </summary>
        [XmlAttribute(AttributeName = "schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }
    }

}
