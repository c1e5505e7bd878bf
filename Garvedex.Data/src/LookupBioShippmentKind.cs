/*
 * Shipment-kind lookup that holds an integer key with English and German names.
 */
namespace Garvedex.Data
{
    public partial class LookupBioShippmentKind
    {
        public int ShippmentKindID { get; set; }
        public string ShippmentKind { get; set; }
        public string ShippmentKind_Deu { get; set; }
    }
}
