/*
 * Plain data holder for a pathogen entry with an integer index, a name, and a culture date stored
 * as text.
 */
namespace Garvedex.TIARAextension
{
    public class PathogenStruct
    {
        public int PathoIndex { get; set; }
        public string PathoName { get; set; }
        public string PathoCultDate { get; set; }       
    }
}
