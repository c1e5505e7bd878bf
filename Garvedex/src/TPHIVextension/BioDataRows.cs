using System.Collections.Generic;

namespace Garvedex.TPHIVextension
{
    /// <summary>
    /// The rows of a biobank query as raw values (column 0 is the PID) with the name and type of each column.
    /// </summary>
    public class BioDataRows
    {
        public List<object[]> ItemArray { get; set; }
        public List<ColumnInfo> ColumnData { get; set; }
    }

    public class ColumnInfo
    {
        public string ColumnName { get; set; }
        public string DataType { get; set; }
    }
}
