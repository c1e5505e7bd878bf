using System.Collections.Generic;
using System.Data;

namespace Garvedex.Models.ExportGarvedexPatients
{    
    /// <summary>
    /// Treats patient rows as equal when their integer GarvedexId matches, for example for Distinct.
    /// Field&lt;int&gt; throws if GarvedexId is DBNull.
    /// </summary>
    public class PatientRowComparer : IEqualityComparer<DataRow>
    {
        public bool Equals(DataRow x, DataRow y)
        {
            return x.Field<int>("GarvedexId") == y.Field<int>("GarvedexId");
        }

        public int GetHashCode(DataRow obj)
        {
            return obj.Field<int>("GarvedexId").GetHashCode();
        }
    }
}
