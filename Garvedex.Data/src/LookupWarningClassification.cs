/*
 * Warning classification lookup with English and German descriptions.
 */
namespace Garvedex.Data
{
    public partial class LookupWarningClassification
    {
        public int WarningID { get; set; }
        public string Description_EN { get; set; }
        public string Description_DE { get; set; }
    }
}
