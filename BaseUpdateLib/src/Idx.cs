/*
 * XML-serializable index entry whose five properties serialize as elements named after themselves,
 * under root element Idx.
 */
namespace BaseUpdateLib
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "Idx")]
    public class Idx
    {
        public string IdxName { get; set; }
        public string IdxType { get; set; }
        public string IdxColumn { get; set; }
        public string IdxColumnOrder { get; set; }
        public bool IdxIsIncluded { get; set; }
    }
}
