/*
 * Holds shipment settings for a study declaration: aliquot type, shipment kind and reason, each as
 * a nullable ID, with a free-text comment and an import date.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataBioStudyShippment
    {
        public int StudyShippmentID { get; set; }
        public Nullable<int> AliquotTypeID { get; set; }
        public Nullable<int> ShippmentKindID { get; set; }
        public Nullable<int> ReasonForShippmentID { get; set; }
        public string Comment { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
    }
}
