/*
 * Maps two separate XML document shapes onto plain classes for XmlSerializer. The first tree
 * starts at PatientDataExchange and nests EffectData, a list of PatientDataSet, each patient's
 * SampleData with its list of MasterSample, and further aliquot, abstraction, concentration and
 * consent records; that root and every element in the tree share one XML namespace URI. The second
 * tree starts at Export, whose missings, variables and data elements carry no namespace. The
 * classes hold only strings, lists and child objects, so dates, amounts and yes/no flags stay as
 * raw text and nothing is parsed or validated here.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garvedex.TPHIVextension
{
    /// <summary>
    /// Every element member here carries an explicit Order, so XmlSerializer writes them in the
    /// fixed sequence 0 to 9. Once one element member of a type uses Order, XmlSerializer requires
    /// it on all of them, so any property added here needs its own Order value or building the
    /// serializer fails.
    /// </summary>
    [XmlRoot(ElementName = "SampleAbstraction", Namespace = "http://www.kairos-med.de")]
    public class SampleAbstraction
    {
        [XmlElement(ElementName = "AbstractionId", Namespace = "http://www.kairos-med.de", Order = 0)]
        public string AbstractionId { get; set; }
        /// <summary>
        /// AbstractionAmount and AbstractionDate are structured child objects, while the remaining
        /// members hold the element text as plain strings.
        /// </summary>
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
    /// The XmlRoot name only applies when this type is serialized on its own; inside a MasterSample
    /// the element name comes from that property's XmlElement attribute, which holds for every
    /// nested type in this tree.
    /// </summary>
    [XmlRoot(ElementName = "AliquotGroup", Namespace = "http://www.kairos-med.de")]
    public class AliquotGroup
    {
        [XmlElement(ElementName = "SampleTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleTypeCatalogueTypeRef { get; set; }
        /// <summary>
        /// Kept as a string, so the element text is copied unchanged, for example "true" stays the
        /// text "true" rather than becoming a bool.
        /// </summary>
        [XmlElement(ElementName = "HasChildren", Namespace = "http://www.kairos-med.de")]
        public string HasChildren { get; set; }
        [XmlElement(ElementName = "SampleKind", Namespace = "http://www.kairos-med.de")]
        public string SampleKind { get; set; }
        /// <summary>
        /// XmlElement on a list, with no XmlArray, means each DerivedSample is a repeated sibling
        /// element directly under AliquotGroup with no wrapper element; three such elements give a
        /// list of three items.
        /// </summary>
        [XmlElement(ElementName = "DerivedSample", Namespace = "http://www.kairos-med.de")]
        public List<DerivedSample> DerivedSample { get; set; }
    }

    /// <summary>
    /// Unlike SampleAbstraction, none of these members set Order, so XmlSerializer writes them in
    /// declaration order.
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
        /// Repeated FlexibleDataSet siblings are collected into this list, with no wrapping
        /// element, in the same way as DerivedSample.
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
    /// Volume and Unit are both text, so a value such as "2.5" is not converted to a number here.
    /// </summary>
    [XmlRoot(ElementName = "Concentration", Namespace = "http://www.kairos-med.de")]
    public class Concentration
    {
        [XmlElement(ElementName = "Volume", Namespace = "http://www.kairos-med.de")]
        public string Volume { get; set; }
        [XmlElement(ElementName = "Unit", Namespace = "http://www.kairos-med.de")]
        public string Unit { get; set; }
    }

    [XmlRoot(ElementName = "SampleData", Namespace = "http://www.kairos-med.de")]
    public class SampleData
    {
        /// <summary>
        /// Each MasterSample element directly inside SampleData becomes one list item; no wrapper
        /// element sits between them.
        /// </summary>
        [XmlElement(ElementName = "MasterSample", Namespace = "http://www.kairos-med.de")]
        public List<MasterSample> MasterSample { get; set; } 
    }

    /// <summary>
    /// Date and Precision are kept as separate strings, so their pairing is up to whoever reads
    /// this object.
    /// </summary>
    [XmlRoot(ElementName = "SignedOn", Namespace = "http://www.kairos-med.de")]
    public class SignedOn
    {
        [XmlElement(ElementName = "Date", Namespace = "http://www.kairos-med.de")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

    /// <summary>
    /// Only Precision is mapped, so a Date child inside a ValidUntil element is not kept;
    /// XmlSerializer skips elements it has no member for.
    /// </summary>
    [XmlRoot(ElementName = "ValidUntil", Namespace = "http://www.kairos-med.de")]
    public class ValidUntil
    {
        [XmlElement(ElementName = "Precision", Namespace = "http://www.kairos-med.de")]
        public string Precision { get; set; }
    }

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
    /// Each repeated PatientDataSet element under EffectData becomes one instance of this class.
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
        [XmlElement(ElementName = "OrganisationUnitRefs", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitRefs { get; set; }
        [XmlElement(ElementName = "Consent", Namespace = "http://www.kairos-med.de")]
        public Consent Consent { get; set; }
        /// <summary>
        /// This attribute has no namespace, so it is written unqualified on the PatientDataSet
        /// element; when the property is null, no attribute is written.
        /// </summary>
        [XmlAttribute(AttributeName = "deleteBeforeImport")]
        public string DeleteBeforeImport { get; set; }
    }

    [XmlRoot(ElementName = "EffectData", Namespace = "http://www.kairos-med.de")]
    public class EffectData
    {
        [XmlElement(ElementName = "PatientDataSet", Namespace = "http://www.kairos-med.de")]
        public List<PatientDataSet> PatientDataSet { get; set; }
    }

    /// <summary>
    /// The class name differs from the root element name given here, so the document's root element
    /// is read and written under the XmlRoot name in the shared namespace.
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
        /// An attribute in the reserved namespace-declaration namespace amounts to an xsi prefix
        /// declaration, and its value is held here as a plain string.
        /// </summary>
        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        /// <summary>
        /// Placed in the XML Schema instance namespace, so it appears as that namespace's
        /// schemaLocation attribute on the root element.
        /// </summary>
        [XmlAttribute(AttributeName = "schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }
    }





    /// <summary>
    /// All five values are attributes of one missings element, held as strings.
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
    /// The name and type come from attributes of the variable element, while label and codes are
    /// its child elements.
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
        /// <summary>
        /// Stays null when a variable has no codes element.
        /// </summary>
        [XmlElement(ElementName = "codes")]
        public Codes Codes { get; set; }
    }

    [XmlRoot(ElementName = "codes")]
    public class Codes
    {
        /// <summary>
        /// Each code element directly inside codes becomes one list item, in document order.
        /// </summary>
        [XmlElement(ElementName = "code")]
        public List<Code> Code { get; set; }
    }

    /// <summary>
    /// The key comes from an attribute and the element's text content goes to Text; for example a
    /// code element with key "1" and text "yes" gives Key "1" and Text "yes".
    /// </summary>
    [XmlRoot(ElementName = "code")]
    public class Code
    {
        [XmlAttribute(AttributeName = "key")]
        public string Key { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "variables")]
    public class Variables
    {
        /// <summary>
        /// Repeated variable elements under variables are collected here without any further
        /// wrapper.
        /// </summary>
        [XmlElement(ElementName = "variable")]
        public List<Variable> Variable { get; set; }
    }



    /// <summary>
    /// Holds one text child element as a string.
    /// </summary>
    [XmlRoot(ElementName = "row")]
    public class Row
    {
        [XmlElement(ElementName = "text")]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "data")]
    public class Data
    {
        /// <summary>
        /// The items are typed object, so XmlSerializer reads each row element's content into an
        /// array of XML nodes unless an xsi:type attribute names a known type; the Row class is not
        /// used by this list.
        /// </summary>
        [XmlElement(ElementName = "row")]
        public List<object> Row { get; set; }
    }

    /// <summary>
    /// Root of the second document; unlike the first tree it sets no namespace, so its elements and
    /// attributes are unqualified, and the date attribute stays a string.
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
