/*
 * Tissue lookup with English and German descriptions; the constructor starts the sample-material
 * collection as an empty HashSet, so a new tissue can take materials at once.
 */
namespace Garvedex.Data
{
    using System.Collections.Generic;
    
    public partial class LookupBioTissues
    {
        public LookupBioTissues()
        {
            this.DataBioSampleMaterial = new HashSet<DataBioSampleMaterial>();
        }
    
        public int LookupBioTissueID { get; set; }
        public string Description { get; set; }
        public string DescriptionDE { get; set; }
    
        public virtual ICollection<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
    }
}
