/*
 * Container lookup with German and English descriptions and a SPREC code, navigable to the
 * storages, sample materials and aliquots that use it.
 */
namespace Garvedex.Data
{
    using System.Collections.Generic;
    
    public partial class LookupBioSampleContainer
    {
        /// <summary>
        /// All three collections start empty rather than null, so the counts on a new container
        /// read zero.
        /// </summary>
        public LookupBioSampleContainer()
        {
            this.DataBioStorages = new HashSet<DataBioStorages>();
            this.DataBioSampleMaterial = new HashSet<DataBioSampleMaterial>();
            this.DataBioAliquots = new HashSet<DataBioAliquots>();
        }
    
        public int ContainerID { get; set; }
        public string Description_DE { get; set; }
        public string Description { get; set; }
        public string SPRECCode { get; set; }
    
        public virtual ICollection<DataBioStorages> DataBioStorages { get; set; }
        public virtual ICollection<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
        public virtual ICollection<DataBioAliquots> DataBioAliquots { get; set; }
    }
}
