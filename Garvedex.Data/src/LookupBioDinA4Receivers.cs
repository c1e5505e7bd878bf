/*
 * Pairs an integer receiver ID with a receiver name string.
 */
namespace Garvedex.Data
{
    public partial class LookupBioDinA4Receivers
    {
        public int DinA4ReceiverID { get; set; }
        public string DinA4RecieverName { get; set; }
    }
}
