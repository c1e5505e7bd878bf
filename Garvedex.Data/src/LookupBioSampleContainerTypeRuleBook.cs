/*
 * Pairs an optional container ID with an optional sample type ID under its own key.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class LookupBioSampleContainerTypeRuleBook
    {
        public int ContainerTypeID { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public Nullable<int> SampleTypeID { get; set; }
    }
}
