/*
 * Plain data holder that pairs a code string with its description string.
 */
namespace Garvedex.TIARAextension
{
    public class GenusStruct
    {
        public string PTG_Code { get; set; }
        public string PTG_Description { get; set; }

    }
}
