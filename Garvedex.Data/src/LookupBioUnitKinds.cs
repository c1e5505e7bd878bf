/*
 * Unit-kind lookup that pairs an integer key with German and English expressions.
 */
namespace Garvedex.Data
{
    public partial class LookupBioUnitKinds
    {
        public int UnitKindID { get; set; }
        public string ExpressionGerman { get; set; }
        public string ExpressionEnglish { get; set; }
    }
}
