/*
 * Runs two read-only SQL queries through a Database instance that is created lazily and kept in
 * _db, so both methods reuse it. LookupReferenceID joins two vector tables in the database named
 * by Commons.DatabaseName. It maps a date of birth and a PID to a reference ID, and returns -99
 * when nothing matches. TargetAnalyse reads INFORMATION_SCHEMA.COLUMNS for a given database and
 * table. It turns each column row into a ColumnStruct and sorts the list by ordinal position.
 */
namespace Garvedex.PathoLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class DataBaseLookups
    {
        /// <summary>
        /// Created on first use by either method and then kept for later calls on the same
        /// instance.
        /// </summary>
        private Database _db { get; set; }

        /// <summary>
        /// Lookup of DOB and PID in vector tables to get the referenceid
        /// </summary>
        public int LookupReferenceID(String DOB, String PID)
        {
            _db = _db ?? new Database();
            DataTable dt = new DataTable();
            string sReferenceID = string.Empty;
            int iReferenceID = 0;
            int iID = 0;

            // Single quotes in DOB and PID are doubled so they stay inside the SQL literals, and
            // null arguments become empty strings. The stored PID has carriage returns, line feeds
            // and spaces stripped before the comparison, but the passed PID is compared as given,
            // so a PID argument that contains spaces finds no match.
            String sCommand = @"use [" + Commons.DatabaseName + @"];
                            declare @DOB nvarchar(20) = '" + (DOB ?? "").Replace("'", "''") + @"';
                            declare @PID nvarchar(20) = '" + (PID ?? "").Replace("'", "''") + @"'
                            select
	                            sv.ReferenceID
                            FROM 
	                            [dbo].[SystemRefVectors] sv
		                            inner join dbo.SystemPIDVectors pv
		                            on sv.ReferenceID = pv.ReferenceID	
                            where
	                            sv.ReferenceC = convert(datetime, @DOB, 104) and
	                            replace(replace(replace(pv.PID, char(13),''), char(10),''), ' ','') = @PID";
            dt = _db.GetDataTable(sCommand);
            // Only the first matching row is used. A null table, an empty result or a ReferenceID
            // that does not parse leaves iReferenceID at 0.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                sReferenceID = row["ReferenceID"].ToString();
                int.TryParse(sReferenceID, out iReferenceID);
            }
            // Zero is reported as -99, so for example a row with ReferenceID 4711 returns 4711,
            // while no row, or a stored ID of 0, returns -99.
            if (iReferenceID == 0)
                iID = -99;
            else
                iID = iReferenceID;
            return iID;
        }

        /// <summary>
        /// Analyzing the final destination table
        /// </summary>
        public List<ColumnStruct> TargetAnalyse(String DataBaseName = "GarveDexTestCases_original", String TableName = "GarveDex_ODSeasy_Transfer")
        {
            _db = _db ?? new Database();
            DataTable dt = new DataTable();
            var Lst = new List<ColumnStruct>();

            // Closing brackets in the database name are doubled for the bracketed use statement,
            // and quotes in the table name are doubled for its literal. The filter is on
            // TABLE_NAME only, so tables with that name in different schemas all add rows.
            String sCommand = @"use [" + (DataBaseName ?? "").Replace("]", "]]") + @"]
                            SELECT 
	                            sco.[ORDINAL_POSITION] as Position,
	                            sco.[COLUMN_NAME] as ColumnName,
	                            sco.[COLUMN_DEFAULT] as DefaultValue,
	                            sco.[IS_NULLABLE] as IsNullable,
	                            sco.[DATA_TYPE] as DataType,
	                            sco.[CHARACTER_MAXIMUM_LENGTH] as StringLength,
	                            '[' + sco.[COLUMN_NAME] + '] ' + 
		                            case sco.[DATA_TYPE] 
			                            when 'nvarchar'
				                            then sco.[DATA_TYPE] + '(' + cast(sco.[CHARACTER_MAXIMUM_LENGTH] as nvarchar(10)) + ')'
			                            else sco.[DATA_TYPE]
		                            end + ' ' +
		                            case sco.[IS_NULLABLE]
			                            when 'YES' then 'NULL'
			                            when 'NO' then 'NOT NULL'
		                            end + 
		                            case when sco.[COLUMN_DEFAULT] is not null	
			                             then
				                            ' default' + sco.[COLUMN_DEFAULT] 
			                             else ''
		                            end as AsSQL
                            FROM 
	                            [INFORMATION_SCHEMA].[COLUMNS] sco
                            where 
	                            sco.[TABLE_NAME] = '" + (TableName ?? "").Replace("'", "''") + @"'
                            order by
	                            sco.[ORDINAL_POSITION]";
            dt = _db.GetDataTable(sCommand);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow drow in dt.Rows)
                {
                    // IS_NULLABLE is compared case-insensitively with yes. A DBNull
                    // CHARACTER_MAXIMUM_LENGTH, as for non-character types, prints as an empty
                    // string and becomes MaxLen 0, while Position is parsed and throws if it is
                    // not an integer.
                    Lst.Add(new ColumnStruct
                    {
                        ColumnName = drow["ColumnName"].ToString(),
                        ColumnPosition = int.Parse(drow["Position"].ToString()),
                        ColumnType = drow["DataType"].ToString(),
                        Is_Nullable = drow["IsNullable"].ToString().ToLower() == "yes" ? true : false,
                        MaxLen = int.Parse(String.IsNullOrEmpty(drow["StringLength"].ToString()) ? "0" : drow["StringLength"].ToString())
                    });
                }
            }

            Lst = Lst.OrderBy(x => x.ColumnPosition).ToList();

            return Lst;
        }
    }
}
