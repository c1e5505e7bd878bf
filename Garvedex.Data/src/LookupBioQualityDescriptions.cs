/*
 * Quality description lookup that pairs an integer key with German and English text.
 */
namespace Garvedex.Data
{
    public partial class LookupBioQualityDescriptions
    {
        public int QualityDescriptionID { get; set; }
        public string QualityDescription_DE { get; set; }
        public string QualityDescription { get; set; }
    }
}
