/*
 * Holds only a nullable BioSamplingID value.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class MilkSamplesCreated
    {
        public Nullable<int> BioSamplingID { get; set; }
    }
}
