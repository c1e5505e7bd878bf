/*
 * Family status lookup with English and German text, linked to addresses; the constructor starts
 * that address collection as an empty HashSet.
 */
namespace Garvedex.Data
{
    using System.Collections.Generic;
    
    public partial class LookupFamilyStatus
    {
        public LookupFamilyStatus()
        {
            this.DataAdresses = new HashSet<DataAdresses>();
        }
    
        public int FamilyStatusID { get; set; }
        public string English { get; set; }
        public string German { get; set; }
    
        public virtual ICollection<DataAdresses> DataAdresses { get; set; }
    }
}
