/*
 * Hospital record with name, physician number and responsible physician, linked to additional
 * patient identifications; the constructor starts that collection as an empty HashSet, so a new
 * hospital needs no null check.
 */
namespace Garvedex.Data
{
    using System.Collections.Generic;
    
    public partial class LookupUniverstityHospitals
    {
        public LookupUniverstityHospitals()
        {
            this.DataAdditionPatientIdenfications = new HashSet<DataAdditionPatientIdenfications>();
        }
    
        public int HospitalID { get; set; }
        public string HospitalName { get; set; }
        public string PhysicianNumber { get; set; }
        public string PhysicianResponsible { get; set; }
    
        public virtual ICollection<DataAdditionPatientIdenfications> DataAdditionPatientIdenfications { get; set; }
    }
}
