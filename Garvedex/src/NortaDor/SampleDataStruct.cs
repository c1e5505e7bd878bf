/*
 * Holds plain data with no logic: SampleDataStruct carries one sample's patient and sampling IDs,
 * sampling times, type, tissue, container, storage, location, and amount and residue with their
 * unit IDs, while ColumnStruct describes one table column by table, name, type, maximum length and
 * nullability.
 */
namespace Garvedex.NortaDor
{
    /// <summary>
    /// Struktur für Probendaten
    /// </summary>
    public class SampleDataStruct
    {
        public string ClinicPID { get; set; }
        public int BioSamplingID { get; set; }
        /// <summary>
        /// Sampling begin and end are strings, not DateTime, so their format depends on whoever
        /// fills them.
        /// </summary>
        public string SamplingDateTimeBegin { get; set; }
        public string SamplingDateTimeEnd { get; set; }
        public int SampleTypeID { get; set; }
        public string SampleType { get; set; }
        public int TissueID { get; set; }
        public int ContainerID { get; set; }
        public string Container { get; set; }
        public int SampleStorageID { get; set; }
        public int LocationID { get; set; }
        /// <summary>
        /// Amount is text; its unit is the separate UnitID.
        /// </summary>
        public string Amount { get; set; }
        public int UnitID { get; set; }
        public string Residue { get; set; }
        /// <summary>
        /// Unit of the residue; the unit of the amount when the residue has none.
        /// </summary>
        public int ResidueUnitID { get; set; }
    }

    public class ColumnStruct
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string ColumnType { get; set; }
        public int MaxLen { get; set; }
        public bool Is_Nullable { get; set; }
    }
}
