/*
 * Shipment-reason lookup: an integer key with English and German reason text.
 */
namespace Garvedex.Data
{
    public partial class LookupBioReasonForShippment
    {
        public int ReasonForShippmentID { get; set; }
        public string ReasonForShippment { get; set; }
        public string ReasonForShippment_DE { get; set; }
    }
}
