/*
 * Plain data holder that pairs an antibiotic name with its result value, both stored as text.
 */
namespace Garvedex.TIARAextension
{
    public class Resistance
    {
        public string Antibiotic { get; set; }
        public string ResultValue { get; set; }
    }
}
