/*
 * Defines the data shapes used in this namespace. Two plain carriers hold a study and a request
 * parameter. The consent and derived-sample types map to XML elements, all in one namespace.
 * XMLHelper writes any such object to a file with XmlSerializer.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Garvedex.NortaDor
{
    /// <summary>
    /// An active study: its database ID and its name.
    /// </summary>
    public class StudyStruct
    {
        /// <summary>
        /// The database ID is kept as text, so no numeric parsing happens here.
        /// </summary>
        public string StudyID { get; set; }
        public string StudyName { get; set; }
    }

    /// <summary>
    /// One key and value, sent as a query parameter of a request.
    /// </summary>
    public class StringPair
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// XmlRoot names the element only when Consent is serialized as the document root; as a
    /// property of another type, that property's XmlElement decides the name. Every element carries
    /// the same namespace, so a reader that expects a different one will not bind them.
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

    [XmlRoot(ElementName = "AliquotGroup", Namespace = "http://www.kairos-med.de")]
    public class AliquotGroup
    {
        /// <summary>
        /// XmlElement on a list writes each DerivedSample as a sibling element directly under
        /// AliquotGroup, with no wrapping list element; a null list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "DerivedSample", Namespace = "http://www.kairos-med.de")]
        public List<DerivedSample> DerivedSample { get; set; }
    }

    [XmlRoot(ElementName = "DerivedSample", Namespace = "http://www.kairos-med.de")]
    public class DerivedSample
    {
        [XmlElement(ElementName = "SampleIDContainer", Namespace = "http://www.kairos-med.de")]
        public SampleIDContainer SampleIDContainer { get; set; }
        [XmlElement(ElementName = "SampleTypeCatalogueTypeRef", Namespace = "http://www.kairos-med.de")]
        public string SampleTypeCatalogueTypeRef { get; set; }
        [XmlElement(ElementName = "OrganisationUnitTypeRef", Namespace = "http://www.kairos-med.de")]
        public string OrganisationUnitTypeRef { get; set; }
        [XmlElement(ElementName = "InitialAmount", Namespace = "http://www.kairos-med.de")]
        public InitialAmount InitialAmount { get; set; }
        [XmlElement(ElementName = "PrimarySampleContainerRef", Namespace = "http://www.kairos-med.de")]
        public string PrimarySampleContainerRef { get; set; }
        [XmlElement(ElementName = "SampleKind", Namespace = "http://www.kairos-med.de")]
        public string SampleKind { get; set; }
        [XmlElement(ElementName = "Concentration", Namespace = "http://www.kairos-med.de")]
        public Concentration Concentration { get; set; }
        [XmlElement(ElementName = "DerivalDate", Namespace = "http://www.kairos-med.de")]
        public DerivalDate DerivalDate { get; set; }
        [XmlElement(ElementName = "FlexibleDataSet", Namespace = "http://www.kairos-med.de")]
        public FlexibleDataSet FlexibleDataSet { get; set; }
    }

    public static class XMLHelper
    {
        /// <summary>
        /// Writes the object as UTF-8 XML to the file, replacing what the file held.
        /// </summary>
        public static void SerializeToFile<T>(T obj, string path)
        {
            // The serializer is built for the static type T. An object of a derived type passed as
            // T fails unless that type is declared to the serializer, for example through
            // XmlInclude.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // Passing false as the append flag truncates an existing file. Encoding.UTF8 writes a
            // byte-order mark. The using block closes the file even if Serialize throws, which can
            // leave a partly written file behind.
            using (TextWriter writer = new StreamWriter(path, false, Encoding.UTF8))
                serializer.Serialize(writer, obj);
        }
    }
}
