/*
 * Carries a nullable shipment-reason ID with its English and German texts, all of them optional.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class ReasonsForShipmentBox
    {
        public Nullable<int> ReasonForShippmentID { get; set; }
        public string ReasonForShippment { get; set; }
        public string ReasonForShippment_DE { get; set; }
    }
}
