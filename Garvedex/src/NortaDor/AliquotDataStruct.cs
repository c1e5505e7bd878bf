/*
 * Holds one aliquot of a sample as plain properties; GetPatientsSampleDataNew reads AliquotID,
 * Amount, UnitID, AliquotTypeID and DecreaseDate from it to build a derived sample.
 */
namespace Garvedex.NortaDor
{
    public class AliquotDataStruct
    {
        public int SampleID { get; set; }
        public int StudyDeclarationID { get; set; }
        public string DecreaseDate { get; set; }
        public int AliquotID { get; set; }
        public int AliquotTypeID { get; set; }
        public string Amount { get; set; }
        public int UnitID { get; set; }
        public int ContainerID { get; set; }
        public string Container { get; set; }
    }
}
