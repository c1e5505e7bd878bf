/*
 * Maps an ID container XML element, which holds one key/value identifier, to classes for
 * XmlSerializer. Every element is bound to the same namespace, so names match only within that
 * namespace.
 */
using System.Xml.Serialization;

namespace CentraXX
{
    [XmlRoot(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
    public class FlexibleID
    {
        [XmlElement(ElementName = "key", Namespace = "http://www.kairos-med.de")]
        public string Key { get; set; }
        [XmlElement(ElementName = "value", Namespace = "http://www.kairos-med.de")]
        public string Value { get; set; }
    }

    [XmlRoot(ElementName = "IDContainer", Namespace = "http://www.kairos-med.de")]
    public class IDContainer
    {
        /// <summary>
        /// Typed as a single object rather than a collection.
        /// </summary>
        [XmlElement(ElementName = "FlexibleID", Namespace = "http://www.kairos-med.de")]
        public FlexibleID FlexibleID { get; set; }
    }
}
