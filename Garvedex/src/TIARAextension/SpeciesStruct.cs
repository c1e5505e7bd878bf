/*
 * Plain data holder that pairs a code string with its description string, with the same shape as
 * GenusStruct.
 */
namespace Garvedex.TIARAextension
{
    public class SpeciesStruct
    {
        public string PTG_Code { get; set; }
        public string PTG_Description { get; set; }
    }
}
