/*
 * Describes one aliquot's place in a storage box, together with the shipment kind, the reason for
 * shipment and a sample-type description. Several text values come in pairs, the second marked by
 * a _Deu or _DE suffix.
 */
using System;

namespace Garvedex.Data
{
    public class GetShipmentKindsBox
    {
        /// <summary>
        /// Every member is nullable, even AliquotID, so a row may lack any value.
        /// </summary>
        public Nullable<int> AliquotID { get; set; }
        public Nullable<int> StorageID { get; set; }
        public Nullable<int> BoxID { get; set; }
        public string Comment { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public Nullable<int> ShippmentKindID { get; set; }
        public string ShippmentKind { get; set; }
        public string ShippmentKind_Deu { get; set; }
        public Nullable<int> ReasonForShippmentID { get; set; }
        public string ReasonForShippment { get; set; }
        public string ReasonForShippment_DE { get; set; }
        public Nullable<int> SampleTypeID { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
        public Nullable<int> SpecialDescription { get; set; }
    }
}
