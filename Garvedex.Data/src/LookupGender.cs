/*
 * Gender lookup that holds an integer key with English and German labels.
 */
namespace Garvedex.Data
{
    public partial class LookupGender
    {
        public int GenderID { get; set; }
        public string English { get; set; }
        public string German { get; set; }
    }
}
