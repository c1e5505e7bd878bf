/*
 * Storage type lookup with an integer key and two description texts.
 */
namespace Garvedex.Data
{
    public partial class LookupBioStorageTypes
    {
        public int StorageTypeID { get; set; }
        public string Description { get; set; }
        public string DescriptionDE { get; set; }
    }
}
