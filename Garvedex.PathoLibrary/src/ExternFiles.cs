/*
 * Imports sample records from Excel or delimited text files into a DataTable and writes them to a
 * SQL Server table. ReadExcel reads a fixed column list from the first sheet over OLE DB. ReadCSV
 * detects the encoding and separator, checks the header against a known name list and keeps rows
 * with the header's field count. DataTableToSQLServer turns each row into a literal tuple, loads
 * the tuples into a global temp table, copies rows not yet present into the target table, then
 * drops the temp table. Messages from this class and from its Database instance reach listeners
 * through ExternFileMessage and PropertyChanged.
 */
namespace Garvedex.PathoLibrary
{

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;

    public class ExternFiles : INotifyPropertyChanged
    {
        private string _ExternFileMessage;
        /// <summary>
        /// Created in the constructor, whose handler forwards its messages; DataTableToSQLServer
        /// sets it to null when done and recreates it with ?? on the next call.
        /// </summary>
        Database _db { get; set; }

        /// <summary>
        /// The empty delegate lets PropertyChanged be raised without a null check, even when nobody
        /// has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public ExternFiles()
        {
            _db = _db ?? new Database();
            _db.PropertyChanged += On_ExternalFile_PropertyChanged;
        }
        /// <summary>
        /// Copies the database's Message into ExternFileMessage so that listeners of this class
        /// also see database progress; any exception while reading it is swallowed.
        /// </summary>
        private void On_ExternalFile_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            try
            {
                ExternFileMessage = _db.Message;
            }
            catch { }
        }
        /// <summary>
        /// Set by ReadCSV to the split first line once the file is read; it stays an empty array if
        /// the first line holds no separator, and is left untouched when ReadCSV returns null.
        /// </summary>
        public string[] CurrentColumnHeader { get; private set; }
        /// <summary>
        /// Reset by ReadExcel and DataTableToSQLServer; the latter fills it with one "(v1,v2,...),"
        /// tuple per DataTable row.
        /// </summary>
        public List<String> SQLInserts { get; set; }
        public string ExternFileMessage
        {
            get { return _ExternFileMessage; }
            set
            {
                // Notifies only on a real change, so assigning the same message twice raises one
                // event.
                if (_ExternFileMessage != value) { _ExternFileMessage = value; PropertyChanged(this, new PropertyChangedEventArgs("ExternFileMessage")); }
            }
        }


        /// <summary>
        /// Returns a ResultStruct whose dt is always set but may be empty; failures are logged and
        /// counted in Errors instead of thrown.
        /// </summary>
        public ResultStruct ReadExcel(String FilePathName)
        {
            ResultStruct rstruct = new ResultStruct();
            DataTable dt = new DataTable();
            SQLInserts = new List<String>();

            Logging.Log("ReadExcel", @"Read file <" + Path.GetFileName(FilePathName) + ">" + " (Excel)");
            // Index 0 is used for .xls and index 1 for .xlsx; HDR=YES makes the first sheet row
            // supply the column names queried below.
            String[] Provider = {String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties='Excel 8.0;HDR=YES'", FilePathName),
                                 String.Format(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Excel 12.0 Xml;HDR=YES'", FilePathName)
                                };
            
           // A null or empty path skips all reading, giving an empty table with zero errors.
           if (!String.IsNullOrEmpty(FilePathName))
            {
                string PathName = string.Empty;
                string ConnectionString = string.Empty;
                string DirectoryName = Path.GetDirectoryName(FilePathName);
                string extension = Path.GetExtension(FilePathName);
                PathName = Path.Combine(DirectoryName, Path.GetFileName(FilePathName));
                // The match is case-sensitive, so ".XLS" or any other extension leaves
                // ConnectionString empty; the Open calls below then fail and each counts one
                // error.
                switch (extension)
                {
                    case ".xls":
                        {
                            ConnectionString = Provider[0];
                            break;
                        }
                    case ".xlsx":
                        {
                            ConnectionString = Provider[1];
                            break;
                        }
                }

                using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ConnectionString))
                {
                    using (System.Data.OleDb.OleDbCommand ExcelComm = new System.Data.OleDb.OleDbCommand())
                    {
                        using (System.Data.OleDb.OleDbDataAdapter oda = new System.Data.OleDb.OleDbDataAdapter())
                        {
                            conn.InfoMessage += ConnExcel_InfoMessage;
                            oda.FillError += OdaExcel_FillError;

                            ExcelComm.Connection = conn;
                            string FirstSheetName = string.Empty;
                            try
                            {
                                // The first connection only reads the schema to learn the name of
                                // the first table the provider lists, so the query below needs no
                                // fixed sheet name.
                                conn.Open();

                                //Get First Sheet Name
                                DataTable dtExcelSchema = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
                                int SheetCount = dtExcelSchema.Rows.Count;
                                // With no tables, Rows[0] throws; FirstSheetName stays empty and
                                // the following select fails as well, giving two errors.
                                FirstSheetName = dtExcelSchema.Rows[0]["TABLE_NAME"].ToString();

                                conn.Close();
                            }
                            catch (Exception ex)
                            {
                                rstruct.Errors++;
                                Logging.Log(@"ReadExcel GetSheets", ex);
                            }
                            try
                            {
                                conn.Open();

                                // The column names are fixed; a sheet missing any of them makes
                                // Fill fail, which is counted while dt stays empty.
                                ExcelComm.CommandText = @"SELECT [PID],[SampleID],[AliquotID],[Date],[Type],[Instance],[Status],[Studie],[StudGsupervisor],[Center],[NumberOfSlides],[SizeOfBlocks] From [" + FirstSheetName + @"]";
                                oda.SelectCommand = ExcelComm;
                                oda.Fill(dt);

                                conn.Close();
                            }
                            catch (Exception ex)
                            {
                                rstruct.Errors++;
                                Logging.Log(@"ReadExcel ReadSheets", ex);
                            }
                        }
                    }
                }
            }
            rstruct.dt = dt;
            return rstruct;
        }
        /// <summary>
        /// Reads a delimited text file into rstruct.dt with one text column per header field; it
        /// returns null, not a result, when the header holds a name CheckColumns rejects.
        /// </summary>
        public ResultStruct ReadCSV(String FilePathName)
        {
            ResultStruct rstruct = new ResultStruct();
            int Cols = 0;
            char Separator = '\0';
            rstruct.dt = new DataTable();

            Logging.Log("ReadCSV", @"Read file <" + Path.GetFileName(FilePathName) + ">" + " (CSV)");

            // The detected encoding falls back to Encoding.Default, and the reader below may still
            // switch to the encoding named by a byte order mark.
            Encoding _filEncoding = SimpleHelpers.FileEncoding.DetectFileEncoding(FilePathName, Encoding.Default);

            using (StreamReader sr = new StreamReader(FilePathName, _filEncoding, true))
            {
                string line = string.Empty;
                string[] Headers = new string[] { };
                var DtRows = new List<String[]>();
                Int32 LineNr = 0;
                while (!sr.EndOfStream)
                {
                    // Exceptions on one line, such as a duplicate header name rejected by
                    // Columns.Add, are counted and reading moves on to the next line.
                    try
                    {
                        line = sr.ReadLine();
                        LineNr++;
                        if (LineNr == 1)
                            Separator = GetSeparator(line);
                        // Cols comes from the first line only; for "a;b;c" the separator is ';'
                        // and Cols is 3, so every later row must also split into exactly 3 fields.
                        if (LineNr == 1)
                            Cols = line.Where(a => a == Separator).Count() + 1;
                        // Lines without the separator, including blank lines, are skipped without
                        // counting an error; splitting is plain, so a separator inside quotes
                        // still ends a field.
                        if (line.Where(a => a == Separator).Any())
                        {
                            if (LineNr == 1)
                            {
                                Headers = line.Split(Separator);
                                foreach (var hd in Headers)
                                    rstruct.dt.Columns.Add(hd);
                                // Columns are added before the check, but on failure the partly
                                // built table is dropped with the null return.
                                if (!CheckColumns(Headers))
                                {
                                    Logging.Log(@"ReadCSV", @"Unbekannter Header");
                                    rstruct.Errors++;
                                    return null;
                                }
                            }
                            else
                            {
                                var dtarry = line.Split(Separator);
                                // For header "a;b;c", the row "1;2" gives 2 fields and is logged
                                // as faulty with its line number, while "1;2;3" is added.
                                if (dtarry.Count() != Cols)
                                {
                                    Logging.Log(@"ReadCSV", @"Fehlerhafte Zeile " + LineNr.ToString());
                                    rstruct.Errors++;
                                }
                                else
                                {
                                    DtRows.Add(dtarry);
                                    // The string array is passed as the object array of values,
                                    // filling the columns by position.
                                    rstruct.dt.Rows.Add(dtarry);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        rstruct.Errors++;
                        Logging.Log(@"ReadCSV", ex);
                    }
                }
                CurrentColumnHeader = Headers;
                sr.Close();
            }
            return rstruct;
        }
        /// <summary>
        /// Builds a column list and one value tuple per row, then moves them into the target table
        /// through a temp table; it does not catch exceptions from the database calls.
        /// </summary>
        public void DataTableToSQLServer(DataTable dt)
        {
            bool bSQLWriteFile = false;
            String SQLFilePath = Path.Combine(Path.GetDirectoryName(Commons.LogFilePath), "WrittenSQL.txt");
            SQLInserts = new List<String>();
            String Header = string.Empty;
            List<String> lstHeaders = new List<String>();

            foreach (DataColumn dhd in dt.Columns)
            {
                // The first column gets no leading comma; columns PID and Studie give
                // "[PatientenID],[Study]". Every caption ReadCSV accepts or ReadExcel selects
                // appears in the mapping.
                Header += (String.IsNullOrEmpty(Header.TrimEnd(',')) ? "" : ",") + "[" + ColumnToSQLMapping(dhd.Caption) + "]";
                // lstHeaders keeps the captions in column order, so each tuple's values line up
                // with Header.
                if (!String.IsNullOrEmpty(dhd.Caption))
                    lstHeaders.Add(dhd.Caption);
            }

            DataBaseLookups dbl = new DataBaseLookups();
            foreach (DataRow dr in dt.Rows)
            {
                string RowValues = string.Empty;
                // A row with PID "12", NumberOfSlides "3" and an unparseable Date yields
                // "(N'12',3,CONVERT(datetime, '01.01.1900 00:00:00', 104)),"; the trailing comma
                // is trimmed from the joined string later.
                foreach (var cl in lstHeaders)
                    RowValues += (String.IsNullOrEmpty(RowValues) ? "" : ",") + ColumnTypeSQL(cl, dr[cl].ToString());
                SQLInserts.Add("(" + RowValues + @"),");
            }
            dbl = null;

            _db = _db ?? new Database();
            //Check the existence of destination table
            if (!_db.TargetTableExists())
            {
                ExternFileMessage = "Die Zieltabelle ist nicht vorhanden, sie wird erstellt." + "\n";
                _db.CreateOutputTable();
            }

            ExternFileMessage = "Die Daten werden in die Zieltabelle geschrieben";

            if (!bSQLWriteFile)
            {
                string sInserts = string.Empty;
                foreach (var insert in SQLInserts)
                    sInserts += insert;

                // The suffix holds year, hour, minute and second, naming the global temp table
                // that the following statements share.
                string tmpPostFix = DateTime.Now.ToString(@"yyyyHHmmss");
                // One batch creates the temp table with the column set from TemptableColumns and
                // inserts all tuples in a single VALUES list; columns absent from Header stay
                // null.
                _db.SQLWrite(@"create table ##tmp" + tmpPostFix + " (" + TemptableColumns() + @")
                            insert into ##tmp" + tmpPostFix + @" 
	                        (" + Header + @")
                            values " + sInserts.TrimEnd(','));
                // Each statement copies only temp rows that have no equal row in the target table,
                // so a row already present is not inserted again.
                foreach (var insert in SQLInserts)
                    _db.SQLWrite(InsertToODSTemp(@"##tmp" + tmpPostFix));

                _db.SQLWrite("drop table ##tmp" + tmpPostFix);
            }
            else
            {
                string sInserts = string.Empty;
                foreach (var insert in SQLInserts)
                    sInserts += insert;
                _db.SQLWriteToFile(sInserts, SQLFilePath);
            }

            // Dropping the instance makes the next call create a fresh Database through the ??
            // above.
            if (!bSQLWriteFile)
                _db = null;
            else
                System.Diagnostics.Process.Start(SQLFilePath);
        }
        /// <summary>
        /// Picks whichever of tab, comma, semicolon or pipe occurs strictly most often; "a,b,c;d"
        /// gives ',' (2 against 1), while a tie such as "a,b;c", or a line with none of them, falls
        /// back to ';'.
        /// </summary>
        private Char GetSeparator(String line)
        {
            Char sChar = ';';
            int iPos1 = line.Where(a => a == '\t').Count();
            int iPos2 = line.Where(a => a == ',').Count();
            int iPos3 = line.Where(a => a == ';').Count();
            int iPos4 = line.Where(a => a == '|').Count();
            if (iPos1 > iPos2 && iPos1 > iPos3 && iPos1 > iPos4)
                sChar = '\t';
            else if (iPos2 > iPos1 && iPos2 > iPos3 && iPos2 > iPos4)
                sChar = ',';
            else if (iPos3 > iPos1 && iPos3 > iPos2 && iPos3 > iPos4)
                sChar = ';';
            else if (iPos4 > iPos1 && iPos4 > iPos2 && iPos4 > iPos3)
                sChar = '|';
            return sChar;
        }
        /// <summary>
        /// Returns false at the first header not in the list, compared with the comparer
        /// StringCompa defines; an empty header array passes. PID is not in this list, so text
        /// files must name that column PatientID.
        /// </summary>
        private Boolean CheckColumns(String[] Hds)
        {
            List<String> lst = new List<string>
            {
                "PatientID","SampleID","AliquotID","Date","Type","Instance","Status","Studie","Study","StudGsupervisor","Studysupervisor","Center","NumberOfSlides","SizeOfBlocks"
            };
            Boolean bRet = true;
            foreach (var col in Hds)
            {
                StringCompa strcom = new StringCompa();
                bool bFound = lst.AsQueryable().Contains(col, strcom);
                if (!bFound)
                {
                    bRet = false;
                    break;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Maps a DataTable column name to the target column name, ignoring case through ToLower;
        /// an unknown name returns null. Each source name appears once, so SingleOrDefault finds at
        /// most one match.
        /// </summary>
        private String ColumnToSQLMapping(String DtColumn)
        {
            var lst = new List<ColumnMapStruct>();
            lst.Add(new ColumnMapStruct { DataTableColumn = "PID", SQLableColumn = "PatientenID" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "PatientID", SQLableColumn = "PatientenID" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "SampleID", SQLableColumn = "SampleID" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "AliquotID", SQLableColumn = "AliquotID" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "Date", SQLableColumn = "Date" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "Type", SQLableColumn = "Type" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "Instance", SQLableColumn = "Instance" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "Status", SQLableColumn = "Status" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "Studie", SQLableColumn = "Study" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "Study", SQLableColumn = "Study" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "StudGsupervisor", SQLableColumn = "Studysupervisor" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "Studysupervisor", SQLableColumn = "Studysupervisor" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "Center", SQLableColumn = "Center" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "NumberOfSlides", SQLableColumn = "NumberOfSlides" });
            lst.Add(new ColumnMapStruct { DataTableColumn = "SizeOfBlocks", SQLableColumn = "SizeOfBlocks" });

            return lst.Where(x => x.DataTableColumn.ToLower() == DtColumn.ToLower()).Select(y => y.SQLableColumn).SingleOrDefault();
        }
        /// <summary>
        /// Logs provider info messages raised on the Excel connection.
        /// </summary>
        private void ConnExcel_InfoMessage(object sender, System.Data.OleDb.OleDbInfoMessageEventArgs e)
        {
            Logging.Log("Excel_Info", e.Message);
        }
        /// <summary>
        /// Logs rows the adapter could not fill instead of stopping the Fill.
        /// </summary>
        private void OdaExcel_FillError(object sender, FillErrorEventArgs e)
        {
            Logging.Log("Excel_Fill", e.Errors.Message);
        }
        private int TargetAnalyse(String DataBaseName= "GarveDexTestCases_original", String TableName = "GarveDex_ODSeasy_Transfer")
        {
            var iRet = 0;
            return iRet;
        }
        /// <summary>
        /// Turns one value into a SQL literal chosen by column name: code 1 is an integer, code 2 a
        /// Unicode string, code 3 a datetime. A name outside the switch leaves code 0 and returns
        /// an empty string.
        /// </summary>
        private String ColumnTypeSQL(String ColumnName, String ColValue)
        {            
            string sRet = string.Empty;
            int iSQLType = 0;
            if (string.IsNullOrEmpty(ColumnName))
                return sRet;

            switch (ColumnName.ToLower())
            {
                case @"pid":
                    iSQLType = 2;
                    break;
                case @"patientid":
                    iSQLType = 2;
                    break;
                case @"sampleid":
                    iSQLType = 2;
                    break;
                case @"aliquotid":
                    iSQLType = 2;
                    break;
                case @"date":
                    iSQLType = 3;
                    break;
                case @"type":
                    iSQLType = 2;
                    break;
                case @"instance":
                    iSQLType = 2;
                    break;
                case @"status":
                    iSQLType = 2;
                    break;
                case @"studie":
                case @"study":
                    iSQLType = 2;
                    break;
                case @"studgsupervisor":
                case @"studysupervisor":
                    iSQLType = 2;
                    break;
                case @"center":
                    iSQLType = 2;
                    break;
                case @"numberofslides":
                    iSQLType = 1;
                    break;
                case @"sizeofblocks":
                    iSQLType = 2;
                    break;
            }
            switch(iSQLType)
            {
                case 1:
                    int iValue;
                    // "3" stays 3, an empty value becomes Null, and "3a" falls back to the string
                    // literal N'3a'.
                    sRet = String.Format(@"{0}", String.IsNullOrEmpty(ColValue) ? @"Null" : int.TryParse(ColValue, out iValue) ? ColValue : @"N'" + ColValue.Replace("'", "''") + @"'");
                    break;
                case 2:
                    // Single quotes are doubled, so "it's" becomes N'it''s'; a null value becomes
                    // N''.
                    sRet = String.Format(@"N'{0}'", (ColValue ?? "").Replace("'", "''"));
                    break;
                case 3:
                    sRet = String.IsNullOrEmpty(ColValue) ? @"Null" : ToSQLDatetime(ColValue);
                    break;
            }
            return sRet;
        }
        /// <summary>
        /// Converts value for writing into MS SQL-Server destination table
        /// </summary>
        public String ColumnTargetTypeSQL(List<ColumnStruct> Lst, String ColumnName, String ColValue)
        {
            string DataType = string.Empty;
            string sRet = string.Empty;
            int iSQLType = 0;
            try
            {
                // An absent column or an unlisted type leaves code 0 and an empty result; a name
                // listed twice makes SingleOrDefault throw, which the catch below turns into an
                // empty result too.
                DataType = Lst.Where(x => x.ColumnName.ToLower() == ColumnName.ToLower()).Select(y => y.ColumnType).SingleOrDefault();
                if (DataType != null)
                    switch (DataType.ToLower())
                    {
                        case "int":
                            iSQLType = 1;
                            break;
                        case "text":
                        case "char":
                        case "varchar":
                        case "nvarchar":
                            iSQLType = 2;
                            break;
                        case "date":
                        case "datetime":
                            iSQLType = 3;
                            break;
                    }
                else
                    DataType = string.Empty;
            }
            catch { }
            switch (iSQLType)
            {
                case 1:
                    int iValue;
                    sRet = String.Format(@"{0}", String.IsNullOrEmpty(ColValue) ? @"Null" : int.TryParse(ColValue, out iValue) ? ColValue : @"'" + ColValue.Replace("'", "''") + @"'");
                    break;
                case 2:
                    sRet = String.Format(@"'{0}'", (ColValue ?? "").Replace("'", "''"));
                    break;
                case 3:
                    sRet = String.IsNullOrEmpty(ColValue) ? @"Null" : ToSQLDatetime(ColValue);
                    break;
            }
            return sRet;
        }
        /// <summary>
        /// Parses with the current culture and rewrites the value as dd.MM.yyyy HH:mm:ss, the
        /// layout SQL Server style 104 reads; unparseable input uses Default, so "garbage" yields
        /// CONVERT(datetime, '01.01.1900 00:00:00', 104).
        /// </summary>
        private String ToSQLDatetime(String sInput, String Default = @"01.01.1900 00:00:00")
        {
            DateTime dt;
            String sDate = string.Empty;
            if (DateTime.TryParse(sInput, out dt))
                sDate = dt.ToString("dd.MM.yyyy HH:mm:ss");
            else
                sDate = Default;
            return String.Format(@"CONVERT(datetime, '{0}', 104)", sDate);
        }
        /// <summary>
        /// Insert all needed values to the ODSeasyOutPut table
        /// </summary>
        private String InsertToODSTemp(String temptablename)
        {
            // Compares all twelve columns with isnull so that a null counts as equal to '' (or -1,
            // or the default date); a temp row with a null Center therefore matches a target row
            // whose Center is ''.
            String sRet = @"use [" + Commons.DatabaseName + @"];
                            declare @dtDefault datetime = convert(datetime,'01.01.1900 00:00:00',104);
                            insert into [dbo].[GarveDex_ODSeasy_Transfer] 
	                            (PatientenID,SampleID,AliquotID,[Date],[Type],Instance,[Status],Study,
	                                Studysupervisor,Center,NumberOfSlides,SizeOfBlocks)
                            Select
	                            tm.PatientenID,tm.SampleID,tm.AliquotID,tm.[Date],tm.[Type],tm.Instance,tm.[Status],
	                            tm.Study,tm.Studysupervisor,tm.Center,tm.NumberOfSlides,tm.SizeOfBlocks
                            from
	                            " + temptablename + @" tm
                            where
	                            not exists (
		                            select 1 from [dbo].[GarveDex_ODSeasy_Transfer]  ot
		                            where
			                            isnull(tm.PatientenID,'') = isnull(ot.PatientenID,'') and
			                            isnull(tm.SampleID,'') = isnull(ot.SampleID,'') and
			                            isnull(tm.AliquotID,'') = isnull(ot.AliquotID,'') and
			                            isnull(tm.[Date],@dtDefault) = isnull(ot.[Date],@dtDefault) and
			                            isnull(tm.[Type],'') = isnull(ot.[Type],'') and
			                            isnull(tm.Instance,'') = isnull(ot.Instance,'') and
			                            isnull(tm.[Status],'') = isnull(ot.[Status],'') and
			                            isnull(tm.Study,'') = isnull(ot.Study,'') and
			                            isnull(tm.Studysupervisor,'') = isnull(ot.Studysupervisor,'') and
			                            isnull(tm.Center,'') = isnull(ot.Center,'') and
			                            isnull(tm.NumberOfSlides, -1) = Isnull(ot.NumberOfSlides,-1) and
			                            isnull(tm.SizeOfBlocks,'') = isnull(ot.SizeOfBlocks,''))";
            return sRet;
        }
        /// <summary>
        /// Column names match the mapped names in Header and the copy statement in InsertToODSTemp;
        /// every column allows null, so columns absent from the source stay null.
        /// </summary>
        private String TemptableColumns()
        {
            return @"PatientenID nvarchar(255) null,SampleID nvarchar(255) null,AliquotID nvarchar(255) null,[Date] datetime null,
	                       [Type] nvarchar(255) null,Instance nvarchar(255) null,[Status] nvarchar(255) null,Study nvarchar(255) null,
	                       Studysupervisor nvarchar(255) null,Center nvarchar(255) null,NumberOfSlides int null,SizeOfBlocks nvarchar(255) null";
        }
    }
}
