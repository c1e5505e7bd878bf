/*
 * Holds one patient row; GetDataNew groups these by ClinicPID and takes DateBirth, Gender and
 * StartDate from each group's first row.
 */
namespace Garvedex.NortaDor
{
    public class PatDataStruct
    {
        public int RecordID { get; set; }
        
        public string ClinicPID { get; set; }

        public string StartDate { get; set; }

        public string DateBirth { get; set; }

        public string YearBirth { get; set; }

        public string Gender { get; set; }

    }


}
