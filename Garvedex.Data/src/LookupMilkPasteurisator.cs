/*
 * Pasteurisator lookup that pairs an integer key with English and German descriptions.
 */
namespace Garvedex.Data
{
    public partial class LookupMilkPasteurisator
    {
        public int PasteurisatorID { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
    }
}
