/*
 * Holds one chemical: name, lot, charge number and manufacturer, optional preparation, expiration
 * and import dates, and a usage duration whose unit is kept as a separate integer.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class LookupBioChemicals
    {
        public int LookupChemicalsID { get; set; }
        public string Name { get; set; }
        public string LotNo { get; set; }
        public Nullable<System.DateTime> ExpirationDate { get; set; }
        public Nullable<System.DateTime> PreparationDate { get; set; }
        public string ChargeNo { get; set; }
        public string Manufacturer { get; set; }
        /// <summary>
        /// UsageDuration is a double that is read together with UsageDurationUnit, and either one
        /// may be null.
        /// </summary>
        public Nullable<double> UsageDuration { get; set; }
        public Nullable<int> UsageDurationUnit { get; set; }
        public Nullable<int> IsImported { get; set; }
        public Nullable<int> IsWriteProtected { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
    }
}
