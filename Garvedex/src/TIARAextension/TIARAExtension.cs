/*
 * Maps two XML formats onto plain classes for System.Xml.Serialization.XmlSerializer. The first is
 * a patient data exchange document whose elements all share one namespace; the second is an export
 * document of missing-value markers, variables with code lists, and data rows, with no namespace.
 * Nothing here reads or writes XML itself: a serializer built for PatientDataExchange or Export
 * walks the property graph and maps each property to a child element or attribute by the names in
 * its attributes. The exchange tree runs from PatientDataExchange through EffectData's list of
 * PatientDataSet, then each set's SampleData list of MasterSample, down to AliquotGroup,
 * DerivedSample and SampleAbstraction, with Diagnosis and Consent beside the samples. Every leaf
 * value in the types declared here is a string, including dates, volumes and HasChildren, so the
 * serializer does no parsing or range checking of content.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garvedex.TIARAextension
{
    /// <summary>
    /// Neither the root nor the element mappings name a namespace, unlike the exchange types below,
    /// so these PTG_ elements match only unqualified names in input. The cultivation date goes
    /// through the Date type, while genus, species and antibiogram text stay raw strings.
    /// </summary>
    [XmlRoot(ElementName = "Pathogen")]
    public class Pathogen
    {

        [XmlElement(ElementName = "PTG_CULTIVATION_DATE")]
        public Date PTG_CULTIVATION_DATE { get; set; }

        [XmlElement(ElementName = "PTG_GENUS")]
        public string PTG_GENUS { get; set; }

        [XmlElement(ElementName = "PTG_SPECIES")]
        public string PTG_SPECIES { get; set; }

        [XmlElement(ElementName = "PTG_ANTIBIOGRAMM")]
        public string PTG_ANTIBIOGRAMM { get; set; }
    }

    /// <summary>
    /// XmlRoot on a nested type like this applies only when an instance is serialized on its own;
    /// when it is reached through IcdEntryRef.IcdCatalogRef, that property's XmlElement decides the
    /// element name and namespace.
    /// </summary>
    [XmlRoot(ElementName = "IcdCatalogRef", Namespace = "http://www.kairos-med.de")]
    public class IcdCatalogRef
    {

        [XmlElement(ElementName = "Kind", Namespace = "http://www.kairos-med.de")]
        public string Kind { get; set; }

        [XmlElement(ElementName = "Version", Namespace = "http://www.kairos-med.de")]
        public string Version { get; set; }
    }

    /// <summary>
    /// Code stays a string, so whatever text the input carries, such as leading zeros or dots, is
    /// kept exactly as written. This type and its IcdCatalogRef child each have their own Kind
    /// element, mapped to separate properties.
    /// </summary>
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
    /// Has the same fields as Diagnosis except DiagnosisChild and Comments, so sub-diagnoses nest
    /// only one level. A DiagnosisChild element found inside a DiagnosisChild matches no property,
    /// and XmlSerializer skips unknown elements by default.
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

        /// <summary>
        /// Held as text rather than bool, so values outside the xs:boolean forms are read without
        /// error and passed on untouched.
        /// </summary>
        [XmlElement(ElementName = "MainDiagnosis", Namespace = "http://www.kairos-med.de")]
        public string MainDiagnosis { get; set; }

        [XmlElement(ElementName = "IcdEntryRef", Namespace = "http://www.kairos-med.de")]
        public IcdEntryRef IcdEntryRef { get; set; }
    }

    /// <summary>
    /// Each element property names the namespace itself. An input element with the same local name
    /// but a different namespace does not match and is skipped.
    /// </summary>
    [XmlRoot(ElementName = "Diagnosis", Namespace = "http://www.kairos-med.de")]
    public class Diagnosis
    {

        [XmlElement(ElementName = "DiagnosisCode", Namespace = "http://www.kairos-med.de")]
        public string DiagnosisCode { get; set; }

        [XmlElement(ElementName = "EpisodeRef", Namespace = "http://www.kairos-med.de")]
        public string EpisodeRef { get; set; }

        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public Date Date { get; set; }

        [XmlElement(ElementName = "MainDiagnosis", Namespace = "http://www.kairos-med.de")]
        public string MainDiagnosis { get; set; }

        /// <summary>
        /// XmlElement on a List means each sub-diagnosis is written as a repeated DiagnosisChild
        /// sibling directly inside Diagnosis, with no wrapping element. A null list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "DiagnosisChild", Namespace = "http://www.kairos-med.de")]
        public List<DiagnosisChild> DiagnosisChild { get; set; }

        [XmlElement(ElementName = "IcdEntryRef", Namespace = "http://www.kairos-med.de")]
        public IcdEntryRef IcdEntryRef { get; set; }

        [XmlElement(ElementName = "Comments", Namespace = "http://www.kairos-med.de")]
        public string Comments { get; set; }
    }

    /// <summary>
    /// Holds a single FlexibleID. MasterSample and DerivedSample both carry their identifier
    /// through this wrapper rather than holding FlexibleID directly.
    /// </summary>
    [XmlRoot(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
    public class SampleIDContainer
    {

        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }

    /// <summary>
    /// AmountRest, InitialAmount, AbstractionAmount and Concentration share the same Volume/Unit
    /// element shape but are distinct classes, so moving a value between them means copying both
    /// fields. Volume is text: an input of "2.5" stays "2.5", with no numeric parsing or culture
    /// conversion.
    /// </summary>
    [XmlRoot(ElementName = "AmountRest", Namespace = "http://www.kairos-med.de")]
    public class AmountRest
    {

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
    /// SamplingDate, RepositionDate, FirstRepositionDate, AbstractionDate and SignedOn each pair a
    /// Date string with a Precision string. Neither is parsed, so any date format passes through
    /// unchecked.
    /// </summary>
    [XmlRoot(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
    public class SamplingDate
    {

        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }

        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    [XmlRoot(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
    public class RepositionDate
    {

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

    [XmlRoot(ElementName = "AbstractionAmount", Namespace = "http://www.kairos-med.de")]
    public class AbstractionAmount
    {

        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public string Volume { get; set; }

        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public string Unit { get; set; }
    }

    [XmlRoot(ElementName = "AbstractionDate", Namespace = "http://www.kairos-med.de")]
    public class AbstractionDate
    {

        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }

        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Maps only Precision. A Date child inside DerivalDate in input matches no property and is
    /// skipped, and writing emits just the Precision element.
    /// </summary>
    [XmlRoot(ElementName = "DerivalDate", Namespace = "http://www.kairos-med.de")]
    public class DerivalDate
    {

        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// One entry of an AliquotGroup. It repeats much of MasterSample and adds processing and
    /// location references plus DerivalDate. Its FlexibleDataSet is a single object, whereas
    /// MasterSample holds a list of them.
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

        /// <summary>
        /// HasChildren is text, not bool. Nothing in these classes ties its value to whether
        /// AliquotGroup or DerivedSample children are actually present.
        /// </summary>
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

        [XmlElement(ElementName = "SampleLocationRef", Namespace = "http://www.kairos-med.de")]
        public string SampleLocationRef { get; set; }

        [XmlElement(ElementName = "SecondProcessingRef", Namespace = "http://www.kairos-med.de")]
        public string SecondProcessingRef { get; set; }

        [XmlElement(ElementName = "StockProcessingRef", Namespace = "http://www.kairos-med.de")]
        public string StockProcessingRef { get; set; }

        [XmlElement(ElementName = "UseSPREC", Namespace = "http://www.kairos-med.de")]
        public string UseSPREC { get; set; }

        [XmlElement(ElementName = "SamplingDate", Namespace = "http://www.kairos-med.de")]
        public SamplingDate SamplingDate { get; set; }

        [XmlElement(ElementName = "Concentration", Namespace = "http://www.kairos-med.de")]
        public Concentration Concentration { get; set; }

        [XmlElement(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
        public RepositionDate RepositionDate { get; set; }

        [XmlElement(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de")]
        public FirstRepositionDate FirstRepositionDate { get; set; }

        [XmlElement(ElementName = "DerivalDate", Namespace = "http://www.kairos-med.de")]
        public DerivalDate DerivalDate { get; set; }

        /// <summary>
        /// Same element name and type as MasterSample.SampleAbstraction, so one SampleAbstraction
        /// mapping covers both levels of the sample tree.
        /// </summary>
        [XmlElement(ElementName = "SampleAbstraction", Namespace = "http://www.kairos-med.de")]
        public SampleAbstraction SampleAbstraction { get; set; }

        /// <summary>
        /// A single object: only one FlexibleDataSet element maps here, unlike the list on
        /// MasterSample.
        /// </summary>
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public FlexibleDataSet FlexibleDataSet { get; set; }
    }

    /// <summary>
    /// Every element carries an explicit Order from 0 to 9, which fixes the write sequence from
    /// AbstractionId to AbstractionRef. XmlSerializer rejects a type in which only some members set
    /// Order, so any property added here needs an Order too, and renumbering changes the output
    /// sequence.
    /// </summary>
    [XmlRoot(ElementName = "SampleAbstraction", Namespace = "http://www.kairos-med.de")]
    public class SampleAbstraction
    {

        [XmlElement(ElementName = "AbstractionId", Namespace = "http://www.kairos-med.de", Order = 0)]
        public string AbstractionId { get; set; }

        [XmlElement(ElementName = "AbstractionAmount", Namespace = "http://www.kairos-med.de", Order = 1)]
        public AbstractionAmount AbstractionAmount { get; set; }

        [XmlElement(ElementName = "AbstractionDate", Namespace = "http://www.kairos-med.de", Order = 2)]
        public AbstractionDate AbstractionDate { get; set; }

        [XmlElement(ElementName = "AbstractionKind", Namespace = "http://www.kairos-med.de", Order = 3)]
        public string AbstractionKind { get; set; }


        [XmlElement(ElementName = "ReasonRef", Namespace = "http://www.kairos-med.de", Order = 4)]
        public string ReasonRef { get; set; }

        [XmlElement(ElementName = "ReasonDetails", Namespace = "http://www.kairos-med.de", Order = 5)]
        public string ReasonDetails { get; set; }

        [XmlElement(ElementName = "ReceptacleRef", Namespace = "http://www.kairos-med.de", Order = 6)]
        public string ReceptacleRef { get; set; }

        [XmlElement(ElementName = "ReceiverRef", Namespace = "http://www.kairos-med.de", Order = 7)]
        public string ReceiverRef { get; set; }

        [XmlElement(ElementName = "SampleDataTypeRef", Namespace = "http://www.kairos-med.de", Order = 8)]
        public string SampleDataTypeRef { get; set; }

        [XmlElement(ElementName = "AbstractionRef", Namespace = "http://www.kairos-med.de", Order = 9)]
        public string AbstractionRef { get; set; }
    }

    /// <summary>
    /// MasterSample holds one AliquotGroup. Its DerivedSample list is written as repeated
    /// DerivedSample elements directly inside AliquotGroup, next to the group's own SampleKind and
    /// type reference.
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

        /// <summary>
        /// A null list writes no DerivedSample elements, leaving only the group's own fields.
        /// </summary>
        [XmlElement(ElementName = "DerivedSample", Namespace = "http://www.kairos-med.de")]
        public List<DerivedSample> DerivedSample { get; set; }
    }

    /// <summary>
    /// The top of one sample tree inside SampleData. EpisodeRef and ConsentRef are plain strings,
    /// and the serializer does not check them against the Episode or Consent of the same
    /// PatientDataSet.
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

        [XmlElement(ElementName = "ConsentRef", Namespace = "http://www.kairos-med.de")]
        public string ConsentRef { get; set; }

        [XmlElement(ElementName = "RepositionDate", Namespace = "http://www.kairos-med.de")]
        public RepositionDate RepositionDate { get; set; }

        [XmlElement(ElementName = "FirstRepositionDate", Namespace = "http://www.kairos-med.de")]
        public FirstRepositionDate FirstRepositionDate { get; set; }

        [XmlElement(ElementName = "AliquotGroup", Namespace = "http://www.kairos-med.de")]
        public AliquotGroup AliquotGroup { get; set; }

        /// <summary>
        /// A list here, so several FlexibleDataSet elements can sit side by side directly under
        /// MasterSample, each becoming one entry in input order.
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
    /// Uses the same Volume and Unit element names as the amount types, so the enclosing
    /// Concentration element is the only thing that tells them apart.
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
    /// Wraps the MasterSample list. Each MasterSample element inside SampleData becomes one entry,
    /// so a patient can carry several sample trees.
    /// </summary>
    [XmlRoot(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
    public class SampleData
    {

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
    /// Only Precision is mapped, as with DerivalDate; a Date child under ValidUntil is skipped on
    /// read and never written.
    /// </summary>
    [XmlRoot(ElementName = "ValidUntil", Namespace = "http://www.kairos-med.de")]
    public class ValidUntil
    {

        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// ConsentRef here and MasterSample.ConsentRef are independent strings; any link between a
    /// sample and its consent rests on the text matching, which the serializer does not check.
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
    /// One patient's block within EffectData. It holds at most one Episode, Diagnosis, SampleData
    /// and Consent each, with OrganisationUnitRefs kept as a single string.
    /// </summary>
    [XmlRoot(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
    public class PatientDataSet
    {

        [XmlElement(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
        public IDContainer IDContainer { get; set; }

        /// <summary>
        /// An attribute with no namespace, which is how unprefixed XML attributes are matched. It
        /// is read from deleteBeforeImport on the PatientDataSet element itself, and because it is
        /// a string its value is passed on as written.
        /// </summary>
        [XmlAttribute(AttributeName = "deleteBeforeImport")]
        public string DeleteBeforeImport { get; set; }

        [XmlElement(ElementName = "Masterdata", Namespace = "http://www.kairos-med.de")]
        public Masterdata Masterdata { get; set; }

        [XmlElement(ElementName = "Episode", Namespace = "http://www.kairos-med.de")]
        public Episode Episode { get; set; }

        [XmlElement(ElementName = "Diagnosis", Namespace = "http://www.kairos-med.de")]
        public Diagnosis Diagnosis { get; set; }

        [XmlElement(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
        public SampleData SampleData { get; set; }

        [XmlElement(ElementName = "OrganisationUnitRefs", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitRefs { get; set; }

        [XmlElement(ElementName = "Consent", Namespace = "http://www.kairos-med.de")]
        public Consent Consent { get; set; }
    }

    /// <summary>
    /// Holds every patient block of one exchange document; each PatientDataSet element directly
    /// under EffectData becomes one list entry, in document order.
    /// </summary>
    [XmlRoot(ElementName = "EffectData", Namespace = "http://www.kairos-med.de")]
    public class EffectData
    {

        [XmlElement(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
        public List<PatientDataSet> PatientDataSet { get; set; }
    }

    /// <summary>
    /// Root type of the exchange format. The root element's local name comes from this XmlRoot, not
    /// from the class name, so a serializer created for typeof(PatientDataExchange) reads and
    /// writes that element in the shared namespace. Source is a single string, and all payload sits
    /// under EffectData.
    /// </summary>
    [XmlRoot(ElementName = "CentraXXDataExchange", Namespace = "http://www.kairos-med.de")]
    public class PatientDataExchange
    {

        [XmlElement(ElementName = "Source", Namespace = "http://www.kairos-med.de")]
        public string Source { get; set; }

        [XmlElement(ElementName = "EffectData", Namespace = "http://www.kairos-med.de")]
        public EffectData EffectData { get; set; }

        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        /// <summary>
        /// Maps the local name xsi in the namespace reserved for namespace declarations, which
        /// corresponds to the xmlns:xsi binding on the root element.
        /// </summary>
        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }

        /// <summary>
        /// Maps xsi:schemaLocation from the XML Schema instance namespace. The value stays one
        /// string of namespace and location pairs, not split into parts.
        /// </summary>
        [XmlAttribute(AttributeName = "schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }
    }
    /// <summary>
    /// Starts the export format, which, like Pathogen, uses no namespace. Each attribute of the
    /// missings element is a string holding whatever marker text the input gives for that value
    /// kind; nothing in these classes applies the markers to data rows.
    /// </summary>
    [XmlRoot(ElementName = "missings")]
    public class Missings
    {

        [XmlAttribute(AttributeName = "numeric")]
        public string Numeric { get; set; }

        [XmlAttribute(AttributeName = "text")]
        public string Text { get; set; }

        [XmlAttribute(AttributeName = "text_empty")]
        public string Text_empty { get; set; }

        [XmlAttribute(AttributeName = "timestamp")]
        public string Timestamp { get; set; }

        [XmlAttribute(AttributeName = "datetime")]
        public string Datetime { get; set; }
    }

    /// <summary>
    /// name and type are attributes of the variable element, while label and codes are child
    /// elements. Codes is a single wrapper, so all code entries of a variable sit inside one codes
    /// element.
    /// </summary>
    [XmlRoot(ElementName = "variable")]
    public class Variable
    {

        [XmlElement(ElementName = "label")]
        public string Label { get; set; }

        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlElement(ElementName = "codes")]
        public Codes Codes { get; set; }
    }

    /// <summary>
    /// Each code element directly inside codes becomes one list entry, with no further wrapping.
    /// </summary>
    [XmlRoot(ElementName = "codes")]
    public class Codes
    {

        [XmlElement(ElementName = "code")]
        public List<Code> Code { get; set; }
    }

    /// <summary>
    /// XmlText maps the element's own text content. For example, a code element with key attribute
    /// 1 and text yes yields Key "1" and Text "yes".
    /// </summary>
    [XmlRoot(ElementName = "code")]
    public class Code
    {
        [XmlAttribute(AttributeName = "key")]
        public string Key { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// Each variable element directly under variables becomes one Variable, in document order.
    /// </summary>
    [XmlRoot(ElementName = "variables")]
    public class Variables
    {

        [XmlElement(ElementName = "variable")]
        public List<Variable> Variable { get; set; }
    }

    /// <summary>
    /// Maps a row element with one text child only when serialized on its own. Data.Row is typed as
    /// object, so rows read through Export do not become Row instances.
    /// </summary>
    [XmlRoot(ElementName = "row")]
    public class Row
    {

        [XmlElement(ElementName = "text")]
        public string Text { get; set; }
    }

    /// <summary>
    /// Row is List&lt;object&gt;. When XmlSerializer reads an element into object and finds no
    /// xsi:type hint, it yields an XmlNode array holding that element's attributes and child nodes,
    /// so each row's content has to be read from those nodes.
    /// </summary>
    [XmlRoot(ElementName = "data")]
    public class Data
    {

        [XmlElement(ElementName = "row")]
        public List<object> Row { get; set; }
    }
    /// <summary>
    /// Root type of the export format. It combines the missings markers, the variable definitions
    /// and the data rows, and keeps the date attribute as a raw string.
    /// </summary>
    [XmlRoot(ElementName = "export")]
    public class Export
    {

        [XmlElement(ElementName = "missings")]
        public Missings Missings { get; set; }

        [XmlElement(ElementName = "variables")]
        public Variables Variables { get; set; }

        [XmlElement(ElementName = "data")]
        public Data data { get; set; }

        [XmlAttribute(AttributeName = "date")]
        public string Date { get; set; }
    }
}
