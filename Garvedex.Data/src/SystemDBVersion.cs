/*
 * Records a database version string with its installation date and the operator ID.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class SystemDBVersion
    {
        public int ID { get; set; }
        public string DBVersion { get; set; }
        public Nullable<System.DateTime> InstallationDate { get; set; }
        public Nullable<int> OperatorID { get; set; }
    }
}
