/*
 * Milk status lookup: an integer key with English and German descriptions.
 */
namespace Garvedex.Data
{
    public partial class LookupMilkStatus
    {
        public int MilkStatusID { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
    }
}
