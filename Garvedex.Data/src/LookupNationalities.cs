/*
 * Nationality lookup with an ISO code, an alternative code, and English and German descriptions.
 */
namespace Garvedex.Data
{
    public partial class LookupNationalities
    {
        public int NationalityID { get; set; }
        public string ISOCode { get; set; }
        public string Description { get; set; }
        public string DescriptionDE { get; set; }
        public string AlternativeCode { get; set; }
    }
}
