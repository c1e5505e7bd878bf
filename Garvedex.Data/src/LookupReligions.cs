namespace Garvedex.Data
{
    public partial class LookupReligions
    {
        public int ReligionsID { get; set; }
        public string Description { get; set; }
        public string DescriptionDE { get; set; }
    }
}
