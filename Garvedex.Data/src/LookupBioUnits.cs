/*
 * Unit record that holds Unit and Unit_EN text plus nullable UnitKind and FormatType integers,
 * navigable to sample materials and aliquots.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class LookupBioUnits
    {
        /// <summary>
        /// Sample materials are reached through two collections of the same type,
        /// DataBioSampleMaterial and DataBioSampleMaterial1, so code must pick the one for the
        /// relationship it means; both start empty, as does the aliquots collection.
        /// </summary>
        public LookupBioUnits()
        {
            this.DataBioSampleMaterial = new HashSet<DataBioSampleMaterial>();
            this.DataBioSampleMaterial1 = new HashSet<DataBioSampleMaterial>();
            this.DataBioAliquots = new HashSet<DataBioAliquots>();
        }
    
        public int UnitID { get; set; }
        public string Unit { get; set; }
        public Nullable<int> UnitKind { get; set; }
        public Nullable<int> FormatType { get; set; }
        public string Unit_EN { get; set; }
    
        public virtual ICollection<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
        public virtual ICollection<DataBioSampleMaterial> DataBioSampleMaterial1 { get; set; }
        public virtual ICollection<DataBioAliquots> DataBioAliquots { get; set; }
    }
}
