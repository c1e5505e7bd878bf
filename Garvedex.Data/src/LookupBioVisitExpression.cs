/*
 * Visit expression lookup with English and German text, a comment, and a non-nullable
 * VisitExpressionUid kept beside the integer key.
 */
namespace Garvedex.Data
{
    public partial class LookupBioVisitExpression
    {
        public int VisitExpressionID { get; set; }
        public string VisitExpression { get; set; }
        public string VisitExpression_DE { get; set; }
        public string Comment { get; set; }
        public int VisitExpressionUid { get; set; }
    }
}
