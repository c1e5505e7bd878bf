/*
 * Sample type lookup with English and German descriptions, a SPREC code and a nullable integer
 * SpecialDescription, navigable to sample materials and aliquots.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class LookupBioSampleTypes
    {
        /// <summary>
        /// Both collections begin as empty HashSets, so new sample types need no null checks before
        /// items are added.
        /// </summary>
        public LookupBioSampleTypes()
        {
            this.DataBioSampleMaterial = new HashSet<DataBioSampleMaterial>();
            this.DataBioAliquots = new HashSet<DataBioAliquots>();
        }
    
        public int SampleTypeID { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
        public Nullable<int> SpecialDescription { get; set; }
        public string SPRECCode { get; set; }
    
        public virtual ICollection<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
        public virtual ICollection<DataBioAliquots> DataBioAliquots { get; set; }
    }
}
