using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Garvedex.Environment
{
    public class MyCsvWriter : IFileWriter
    {
        #region [ Region划 Localprops 劃 #region ]

        public string FilePath { get; set; }
        public DataTable DataTbl { get; set; }

        #endregion [ EndRegion Localprops ]

        #region [ RegionInitialize 劃 #region ]

        public MyCsvWriter(DataTable dt, string path)
        {
            DataTbl = dt;
            FilePath = path;
        }

        #endregion [ EndRegion Initialize ]

        #region [ RegionMeths 劃 #region ]

        /// <summary>
        /// Writes a header line and one line per row, every field wrapped in double quotes and
        /// separated by semicolons, as UTF-8.
        /// </summary>
        public void Write()
        {
            var sb = new List<string>();

            var columnNames = DataTbl.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
            var s = string.Join(",", columnNames);
            // Only this joined form is used; for columns A and B it yields A";"B, which the
            // surrounding quotes turn into "A";"B".
            s = columnNames.Aggregate((x, y) => x + "\";\"" + y);

            // first line is the column names
            sb.Add('"' + s + '"');

            // the other lines are the rows
            var dataRows = DataTbl.AsEnumerable().Select(row => "\"" + string.Join("\";\"", row.ItemArray.Select(v => v.ToString().Replace("\"", "\"\""))) + "\"");
            // A quote inside a value is doubled; a semicolon stays inside the quoted field.
            sb.AddRange(dataRows);

            // write to file
            File.WriteAllLines(FilePath, sb, Encoding.UTF8);
        }

        #endregion [ EndRegion Meths ]
    }
}
