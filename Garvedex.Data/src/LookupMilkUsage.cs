/*
 * Milk usage lookup: an integer key with English and German descriptions.
 */
namespace Garvedex.Data
{
    public partial class LookupMilkUsage
    {
        public int UsageID { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
    }
}
