/*
 * Lookup for usage after pasteurisation: an integer key with English and German descriptions.
 */
namespace Garvedex.Data
{
    public partial class LookupMilkUsageAfterPasteurisation
    {
        public int UsageAfterPasteurisationID { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
    }
}
