/*
 * Holds a processing type with English and German descriptions; the constructor starts the
 * processing-steps collection as an empty HashSet, so a new instance can take steps without a null
 * check.
 */
namespace Garvedex.Data
{
    using System.Collections.Generic;
    
    public partial class LookupBioProcessingTypes
    {
        public LookupBioProcessingTypes()
        {
            this.DataBioAliquotProcessingSteps = new HashSet<DataBioAliquotProcessingSteps>();
        }
    
        public int ProcessingTypeID { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
    
        public virtual ICollection<DataBioAliquotProcessingSteps> DataBioAliquotProcessingSteps { get; set; }
    }
}
