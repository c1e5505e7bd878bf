namespace Garvedex.PathoLibrary
{
    /// <summary>
    /// One mapping pair from a DataTable column name to the matching column of the session's SQL
    /// table.
    /// </summary>
    public class ColumnMapStruct
    {
        /// <summary>
        /// contains the column of the data table to be mapped into the sql table of this session
        /// </summary>
        public string DataTableColumn { get; set; }
        /// <summary>
        /// contains the matching column name for the SQL table of this session
        /// </summary>
        public string SQLableColumn { get; set; }

    }
    /// <summary>
    /// Describes one column of a SQL table as read from the database schema.
    /// </summary>
    public class ColumnStruct
    {
        /// <summary>
        /// conatins the table belonging to the column definitions
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// contain the position of a column in a sql table
        /// </summary>
        public int ColumnPosition { get; set; }
        /// <summary>
        /// contain the name of a column in a sql table
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// cotains the type startement of a column of a sql table
        /// </summary>
        public string ColumnType { get; set; }
        /// <summary>
        /// contain the maximum length of a column of a sql table
        /// </summary>
        public int MaxLen { get; set; }
        /// <summary>
        /// contain the information if a column of a SQl table is nuallable or not
        /// </summary>
        public bool Is_Nullable { get; set; }

    }
}
