/*
 * Flat row that joins an aliquot, storage and box with a study, a shipment kind, a shipment reason
 * and a sample type. Each is given as a nullable ID beside its English and German text. Every
 * field is nullable or a string, so any part may be missing.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class ShipmentKindsBox
    {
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
