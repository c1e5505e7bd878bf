/*
 * Records where a sample material is kept: location text and id, container, date range,
 * temperature and responsible id, with links to the location and responsible lookups. The
 * constructor starts the DataBioSampleMaterial collection empty. SampleMaterialID is a separate
 * scalar beside that collection.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DataBioSampleStorages
    {
        public DataBioSampleStorages()
        {
            this.DataBioSampleMaterial = new HashSet<DataBioSampleMaterial>();
        }
    
        public int SampleStorageID { get; set; }
        public Nullable<int> SampleMaterialID { get; set; }
        public string LocationDescription { get; set; }
        public Nullable<int> LocationID { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public Nullable<System.DateTime> DateFrom { get; set; }
        public Nullable<System.DateTime> DateTo { get; set; }
        /// <summary>
        /// Temperature is a decimal here, whereas DataBioAliquotDataSender stores its temperature
        /// as a double and AliquotData as a string.
        /// </summary>
        public Nullable<decimal> Temperature { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
    
        public virtual LookupBioResponsibles LookupBioResponsibles { get; set; }
        public virtual LookupBioLocations LookupBioLocations { get; set; }
        public virtual ICollection<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
    }
}
