/*
 * Stores one sample material with its type, container, amount and residue with their units,
 * storage, freezing count and date, tissue, print markers and operator. Virtual references reach
 * the sampling it belongs to, its storage, the lookup rows and the user. DataBioAliquotDataSender
 * collects the sender records that point back to it, and the constructor starts that collection
 * empty.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DataBioSampleMaterial
    {
        public DataBioSampleMaterial()
        {
            this.DataBioAliquotDataSender = new HashSet<DataBioAliquotDataSender>();
        }
    
        public int SampleMaterialID { get; set; }
        public Nullable<int> BioSamplingID { get; set; }
        public Nullable<int> SampleTypeID { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<int> UnitID { get; set; }
        /// <summary>
        /// Residue has its own unit id in ResidueUnitID, apart from UnitID, so subtracting Residue
        /// from Amount makes sense only when both units agree. LookupBioUnits and LookupBioUnits1
        /// share one type, and their names alone do not tell which unit id each one follows.
        /// </summary>
        public Nullable<decimal> Residue { get; set; }
        public Nullable<int> ResidueUnitID { get; set; }
        public Nullable<int> SampleStorageID { get; set; }
        public Nullable<int> AmountFreezing { get; set; }
        public Nullable<int> LocationID { get; set; }
        public string Comment { get; set; }
        public Nullable<int> OperatorId { get; set; }
        public Nullable<int> TissueID { get; set; }
        public Nullable<int> ApplyRulebook { get; set; }
        public Nullable<int> PrintedByOperator { get; set; }
        public Nullable<int> HasBeenPrinted { get; set; }
        public Nullable<int> ImportedID { get; set; }
        public Nullable<System.DateTime> FirstFreezingDate { get; set; }
    
        public virtual ICollection<DataBioAliquotDataSender> DataBioAliquotDataSender { get; set; }
        public virtual DataBioSampleStorages DataBioSampleStorages { get; set; }
        public virtual LookupBioSampleContainer LookupBioSampleContainer { get; set; }
        public virtual LookupBioSampleTypes LookupBioSampleTypes { get; set; }
        public virtual LookupBioTissues LookupBioTissues { get; set; }
        public virtual LookupBioUnits LookupBioUnits { get; set; }
        public virtual LookupBioUnits LookupBioUnits1 { get; set; }
        public virtual DataUsers DataUsers { get; set; }
        public virtual DataBioSampling DataBioSampling { get; set; }
    }
}
