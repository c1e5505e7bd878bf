/*
 * CMV status lookup: an integer key with English and German descriptions.
 */
namespace Garvedex.Data
{
    public partial class LookupMilkCMVStatus
    {
        public int CMVStatusID { get; set; }
        public string Description { get; set; }
        public string DescriptionDE { get; set; }
    }
}
