/*
 * Plain data holder for a medication entry with an integer index, a name and an integer type.
 */
namespace Garvedex.TIARAextension
{
    public class MedicationStruct
    {
        public int MediIndex { get; set; }
        public string MediName { get; set; }
        public int MediType { get; set; }
    }
}
