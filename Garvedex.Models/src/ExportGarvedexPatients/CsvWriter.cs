/*
 * Writes a DataTable to a UTF-8 file as semicolon-separated quoted fields: a header line of column
 * names, then one line per row, replacing any existing file at FilePath.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Garvedex.Models.ExportGarvedexPatients
{    
    public class CsvWriter : IFileWriter
    {
        public string FilePath { get;set; }

        public DataTable DataTbl { get;set; }
        public CsvWriter(DataTable dt,string path)
        {
            DataTbl = dt;
            FilePath = path;
        }
        public void Write()
        {
            List<string> lines = new List<string>();
            String[] columnNames = DataTbl.Columns.Cast<DataColumn>().
                              Select(column => column.ColumnName).
                              ToArray();

            string header = string.Join(",", columnNames);

            // Puts ";" between names, so columns Id and Name become Id";"Name, and after the outer
            // quotes below "Id";"Name". A table with no columns makes Aggregate throw.
            header = columnNames.Aggregate((x,y)=> x+"\";\""+y);
            lines.Add("\"" + header + "\"");
            // A quote inside a value is doubled; a semicolon stays inside the quoted field.
            var valueLines = DataTbl.AsEnumerable()
                               .Select(row => "\"" + String.Join("\";\"", row.ItemArray.Select(v => v.ToString().Replace("\"", "\"\""))) + "\"");
            lines.AddRange(valueLines);
            File.WriteAllLines(FilePath, lines, Encoding.UTF8);
        }
       
    }
}
