/*
 * Runs read-only lookups and one settings write against a SQL Server database for patients,
 * samplings, sample materials, aliquots, storage locations and studies. Each method builds one
 * T-SQL batch that starts with "use [Commons.DatabaseName];", so the shared connection switches to
 * that database before the statement runs. Reads go through GetDataTable, which connects through
 * the Database instance and fills a DataTable over Commons.sCon; the collection methods then turn
 * each row into a struct for an ObservableCollection. Values reach the SQL text through NZ
 * (default for null or empty), SqlStr (quote doubling) and SqlInt (integer literal or null).
 * Message carries the Database object's messages and SQL error text to bound listeners through
 * PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Garvedex.NortaDor
{
    /// <summary>
    /// The Message property and the PropertyChanged event let a UI bind to the latest status or
    /// error text from the database layer.
    /// </summary>
    public class DatabaseLookups : INotifyPropertyChanged
    {
        #region [Properties]
        /// <summary>
        /// Created in the constructor and used by every query. Its PropertyChanged events are
        /// forwarded into Message, and SaveSettings writes through its SQLWrite method.
        /// </summary>
        private Database _dbs { get; set; }
        /// <summary>
        /// Created lazily, and only by the obsolete export methods, on their first call. No other
        /// method touches it.
        /// </summary>
        private ExportStructHelper _exp { get; set; }

        /// <summary>
        /// Holds the text behind Message. GetDataTable clears it before each query it actually runs
        /// and sets it to the SqlException text on failure.
        /// </summary>
        private string _Message;
        public string Message
        {
            get { return _Message; }
            set
            {
                // The event is raised only for a real change. Setting the same text twice, or
                // forwarding an unchanged Database message, does not notify listeners again.
                if (_Message != value)
                {
                    _Message = value;
                    // No null check is needed, because the event is initialised with an empty
                    // delegate below.
                    PropertyChanged(this, new PropertyChangedEventArgs("Message"));
                }
            }
        }
        /// <summary>
        /// The empty delegate means raising the event works even when nothing has subscribed yet.
        /// Message can be set from the constructor path without a NullReferenceException.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion


        #region [Constructor]
        public DatabaseLookups()
        {
            // The property has no initialiser, so _dbs is always null at this point and the ??
            // always creates a new Database.
            _dbs = _dbs ?? new Database();
            // The subscription must come after creation. From then on, every change the Database
            // reports is copied into Message.
            _dbs.PropertyChanged += Dbs_PropertyChanged;
        }
        /// <summary>
        /// PropertyName is ignored. Any property change on Database, not only its Message, causes
        /// its current Message to be copied, and the Message setter drops unchanged text.
        /// </summary>
        private void Dbs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Message = _dbs.Message;
        }

        /// <summary>
        /// Passes the Database's own connection test through unchanged.
        /// </summary>
        public bool IsConnectionPossible()
        {
            bool bSucc = false;
            bSucc = _dbs.ConnectionPossible();
            return bSucc;
        }
        #endregion


        #region [Database fetching]
        /// <summary>
        /// Central read path for all queries in this class. It always returns a DataTable: an empty
        /// one without columns when the connection is not open, or whatever was filled before a
        /// SqlException. Only SqlException is caught here. Other exceptions reach the caller, which
        /// is why most callers wrap the call in their own try/catch.
        /// </summary>
        public DataTable GetDataTable(string strSQL = "")
        {
            DataTable tbReturn = new DataTable();
            try
            {
                // ConnectTo is expected to open the shared Commons.sCon. The state check right
                // after decides whether the query runs at all.
                _dbs.ConnectTo();
                // Returns before Message is cleared, so any text the Database set while connecting
                // stays visible.
                if (Commons.sCon.State != ConnectionState.Open) return tbReturn;
                // Clearing first keeps an error from a previous query from being shown after a
                // successful one.
                Message = "";
                SqlDataAdapter da = new SqlDataAdapter(strSQL, Commons.sCon);
                // CommandTimeout is in seconds, so a long-running lookup may take up to 230
                // seconds before SQL Server cancels it with a SqlException.
                da.SelectCommand.CommandTimeout = 230;
                // The connection is already open, so Fill leaves it open afterwards. The shared
                // connection stays available for the next call.
                da.Fill(tbReturn);
                return tbReturn;
            }
            catch (SqlException se)
            {
                // The exception text becomes Message, which notifies bound listeners, and the
                // table is still returned, possibly empty.
                Message = se.Message;
                Logging.Log("GetDataTable", se);
            }

            return tbReturn;
        }

        /// <summary>
        /// Get all patients PID and data on them from database
        /// </summary>
        /// <value>Patient data including PID</value>
        public DataTable GetPatients()
        {
            // Starts as an empty table with no columns. Callers get exactly this when the query
            // fails or finds nothing.
            DataTable tbRet = new DataTable();
            // Lists every record that has an available, non-deleted sampling with at least one
            // material row, joined to patient data where it exists. A missing birth date becomes
            // 01.01.1800, parsed with convert style 104 (dd.mm.yyyy), so YearBirth is "1800" in
            // that case. GenderID 1, 2 and 3 map to MALE, FEMALE and UNKNOWN, and a missing
            // GenderID counts as 3. Any other ID yields a null Gender. StartDate is not defaulted
            // here, so a missing ExaminationStartDate gives null.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"set dateformat dmy;
                            declare @DefBirth datetime = convert(datetime, '01.01.1800 00:00:00', 104);
                            select distinct
	                            rcx.RecordID,
	                            rcx.ClinicPID,
                                Format(rcx.[ExaminationStartDate], 'yyyy-MM-ddT00:00:00') as StartDate,
	                            Format(isnull(pat.DateBirth, @DefBirth), 'yyyy-MM-ddT00:00:00') as DateBirth,
                                Format(isnull(pat.DateBirth, @DefBirth), 'yyyy') as YearBirth,
                                --isnull(lge.English, 'UNKNOWN') as Gender
	                            case isnull(pat.GenderID, 3)
                                    when 1 then 'MALE'
                                    when 2 then 'FEMALE'
                                    when 3 then 'UNKNOWN'
                                end as Gender
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join dbo.DataBioSampleMaterial mat
			                            on mat.BioSamplingID = sam.BioSamplingID
			                            left join (dbo.DataPatients pat
								                            left join dbo.LookupGender lge
								                            on lge.GenderID = isnull(pat.GenderID,3))
				                            on pat.PatientID = rcx.PatientID
                            where
	                            isnull(sam.IsAvailable,0) != 0 and
	                            isnull(sam.IsDeleted,0) = 0";
            try
            {
                DataTable tbSaps = new DataTable();
                tbSaps = GetDataTable(sSQL);
                // The query result replaces the empty default only when it has rows. A query that
                // ran but matched nothing therefore also returns the column-less table.
                if (tbSaps != null && tbSaps.Rows.Count > 0) tbRet = tbSaps;
            }
            catch (Exception ex)
            {
                // Catches failures outside SqlException, such as errors thrown while connecting,
                // so this method returns a table instead of throwing.
                Logging.Log("GetPatients", ex);
            }

            return tbRet;
        }

        /// <summary>
        /// Get all patients PID and data on them from database
        /// that are related to a special study
        /// </summary>
        /// <param name="StudyID">The ID of the study</param>
        /// <value>Patient data including PID</value>
        public DataTable GetPatients(string StudyID)
        {
            DataTable tbRet = new DataTable();
            // The CTE collects every ClinicPID with at least one aliquot linked to the study. The
            // outer query then returns all available records of those patients, including records
            // whose own samples are not linked to the study. A null ClinicPID is compared as '',
            // so records without a PID match each other. Unlike the parameterless overload, a
            // missing ExaminationStartDate falls back to 01.01.1800 here.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"set dateformat dmy;
                            declare @DefBirth datetime = convert(datetime, '01.01.1800 00:00:00', 104);
                            declare @StudyID int = " + SqlInt(NZ(StudyID,"0")) + @";
                            with StudyPats as
                            (
	                            select distinct
		                            isnull(rcx.ClinicPID,'') as ClinicPID
	                            from
		                            dbo.DataBioRecords rcx
			                            inner join dbo.DataBioSampling sam
			                            on sam.RecordID = rcx.RecordID
				                            inner join dbo.DataBioSampleMaterial mat
				                            on mat.BioSamplingID = sam.BioSamplingID
					                            inner join dbo.DataBioAliquots dal
					                            on dal.SampleMaterialID = mat.SampleMaterialID
						                            left join [dbo].[DataBioStudy] stu
						                            on stu.AliquotID = dal.AliquotID
	                            where
		                            stu.StudyDeclarationID = @StudyID
                            )
                            select distinct
	                            rcx.RecordID,
	                            isnull(rcx.ClinicPID,'') as ClinicPID,
                                Format(isnull(rcx.[ExaminationStartDate], @DefBirth), 'yyyy-MM-ddT00:00:00') as StartDate,
	                            Format(isnull(pat.DateBirth, @DefBirth), 'yyyy-MM-ddT00:00:00') as DateBirth,
                                Format(isnull(pat.DateBirth, @DefBirth), 'yyyy') as YearBirth,
                                --isnull(lge.English, 'UNKNOWN') as Gender
	                            case isnull(pat.GenderID, 3)
                                    when 1 then 'MALE'
                                    when 2 then 'FEMALE'
                                    when 3 then 'UNKNOWN'
                                end as Gender
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join dbo.DataBioSampleMaterial mat
			                            on mat.BioSamplingID = sam.BioSamplingID
			                            left join (dbo.DataPatients pat
								                            left join dbo.LookupGender lge
								                            on lge.GenderID = isnull(pat.GenderID,3))
				                            on pat.PatientID = rcx.PatientID
                            where
	                            isnull(sam.IsAvailable,0) != 0 and
	                            isnull(sam.IsDeleted,0) = 0 and
	                            exists 
	                            (
		                            select	
			                            1
		                            from
			                            StudyPats sp
		                            where
			                            isnull(rcx.ClinicPID,'') = isnull(sp.ClinicPID,'')
	                            )";
            try
            {
                DataTable tbSaps = new DataTable();
                tbSaps = GetDataTable(sSQL);
                // As in the other overload, an empty result keeps the column-less default table.
                if (tbSaps != null && tbSaps.Rows.Count > 0) tbRet = tbSaps;
            }
            catch (Exception ex)
            {
                Logging.Log("GetPatients", ex);
            }

            return tbRet;
        }
        
        /// <summary>
        /// Gets all patients in a StudyID and stores it as a collection
        /// in a PatDataStruct collection for the GUI
        /// </summary>
        /// <param name="StudyID">ID of the study</param>
        /// <returns>Observable collection of patient data</returns>
        public ObservableCollection<PatDataStruct> GetPatientsCollection(string StudyID)
        {
            // Filled by GetDataTable and only read for its rows. Column names are taken from the
            // query aliases.
            DataTable tbPats = new DataTable();
            ObservableCollection<PatDataStruct> colPats = new ObservableCollection<PatDataStruct>();
            // Same selection as GetPatients(StudyID), with one difference: StudyID goes through
            // SqlInt without NZ. Null or empty input therefore becomes null instead of 0, and the
            // query returns no rows.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"declare @DefBirth datetime = convert(datetime, '01.01.1800 00:00:00', 104);
            declare @StudyID int = " + SqlInt(StudyID) + @";

            declare @ListSampleID as table
            (
	            ID int identity(1,1) primary key,
	            SampleID int
            )

            set dateformat dmy;
            with StudyPats as
            (
	            select distinct
		            isnull(rcx.ClinicPID,'') as ClinicPID
	            from
		            dbo.DataBioRecords rcx
			            inner join dbo.DataBioSampling sam
			            on sam.RecordID = rcx.RecordID
				            inner join dbo.DataBioSampleMaterial mat
				            on mat.BioSamplingID = sam.BioSamplingID
					            inner join dbo.DataBioAliquots dal
					            on dal.SampleMaterialID = mat.SampleMaterialID
						            left join [dbo].[DataBioStudy] stu
						            on stu.AliquotID = dal.AliquotID
	            where
		            stu.StudyDeclarationID = @StudyID
            )
            select distinct
	            rcx.RecordID,
	            isnull(rcx.ClinicPID,'') as ClinicPID,
                Format(isnull(rcx.[ExaminationStartDate], @DefBirth), 'yyyy-MM-ddT00:00:00') as StartDate,
	            Format(isnull(pat.DateBirth, @DefBirth), 'yyyy-MM-ddT00:00:00') as DateBirth,
                Format(isnull(pat.DateBirth, @DefBirth), 'yyyy') as YearBirth,
	            
                case isnull(pat.GenderID, 3)
                    when 1 then 'MALE'
                    when 2 then 'FEMALE'
                    when 3 then 'UNKNOWN'
                end as Gender
            from
	            dbo.DataBioRecords rcx
		            inner join dbo.DataBioSampling sam
		            on sam.RecordID = rcx.RecordID
			            inner join dbo.DataBioSampleMaterial mat
			            on mat.BioSamplingID = sam.BioSamplingID
			            left join (dbo.DataPatients pat
					                            left join dbo.LookupGender lge
					                            on lge.GenderID = isnull(pat.GenderID,3))
			                            on pat.PatientID = rcx.PatientID
            where
	            isnull(sam.IsAvailable,0) != 0 and
	            isnull(sam.IsDeleted,0) = 0 and
	            exists 
	            (
		            select	
			            1
		            from
			            StudyPats sp
		            where
			            isnull(rcx.ClinicPID,'') = isnull(sp.ClinicPID,'')
	            )";
            // There is no try/catch here. Besides SqlException, which GetDataTable handles, any
            // exception from connecting or from row conversion below reaches the caller.
            tbPats = GetDataTable(sSQL);
            if (tbPats != null && tbPats.Rows.Count > 0)
            {
                foreach (DataRow drRow in tbPats.Rows)
                {
                    // RecordID is parsed directly and is expected to be present. A DBNull would
                    // turn into an empty string, and Int32.Parse would throw. The date fields stay
                    // in the ISO-like text form made by SQL Format, for example
                    // "1975-03-01T00:00:00". Gender becomes an empty string when the query
                    // produced null for an unknown GenderID.
                    colPats.Add(new PatDataStruct()
                    {
                        RecordID = Int32.Parse(drRow["RecordID"].ToString()),
                        ClinicPID = drRow["ClinicPID"].ToString(),
                        StartDate = drRow["StartDate"].ToString(),
                        DateBirth = drRow["DateBirth"].ToString(),
                        YearBirth = drRow["YearBirth"].ToString(),
                        Gender = drRow["Gender"].ToString()
                    });
                }
            }
            // Only drops this local reference. The collection that is returned does not depend on
            // the table.
            tbPats = null;
            return colPats;
        }

        /// <summary>
        /// Get all patients DB relevant samples sampled at
        /// </summary>
        /// <param name="PID">Clinic-PID of the patient</param>
        /// <value>Sample data</value>
        public ObservableCollection<SampleDataStruct> GetSampleCollection(string PID)
        {
            // Only a holder for the query result. Each row is copied into a SampleDataStruct
            // below.
            DataTable tbSamples = new DataTable();
            ObservableCollection<SampleDataStruct> colSamples = new ObservableCollection<SampleDataStruct>();
            // The PID is compared against ClinicPID with null treated as empty, so a null PID
            // (which becomes '') selects records that have no ClinicPID. A unit of 83 is used
            // whenever UnitID is missing or 0. Residue falls back to Amount and then to 0, and
            // ResidueUnitID to the unit of the amount.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"declare @PID nvarchar(30) = '" + SqlStr(PID) + @"';
            select distinct
	            isnull(rcx.ClinicPID,'') as ClinicPID,
	            sam.BioSamplingID,

	            Format(sam.SamplingDateTimeBegin, 'yyyy-MM-ddTHH:mm:ss') as SamplingDateTimeBegin,
                Format(sam.SamplingDateTimeEnd, 'yyyy-MM-ddTHH:mm:ss') as SamplingDateTimeEnd,

	            isnull(mat.SampleTypeID,0) as SampleTypeID,
                isnull(sty.[Description],'') as SampleType,
	            isnull(mat.TissueID, 0) as TissueID,
	            isnull(mat.ContainerID, 0) as ContainerID,
                isnull(sco.[Description],'') as Container,
	            isnull(mat.SampleStorageID, 0) as SampleStorageID,
	            isnull(mat.LocationID, 0) as LocationID,

	            isnull(mat.Amount, 0.0) as Amount,
                case when isnull(mat.UnitID,0) = 0
                        then 83
                        else mat.UnitID
                end as UnitID,
                COALESCE(mat.Residue, mat.Amount, 0) as Residue,
                case when isnull(mat.ResidueUnitID,0) = 0
                        then 
                        case when isnull(mat.UnitID,0) = 0
                             then 83
                             else mat.UnitID
                        end
                     else
                        mat.ResidueUnitID
                end as ResidueUnitID
            from
	            dbo.DataBioRecords rcx
		            inner join dbo.DataBioSampling sam
		            on sam.RecordID = rcx.RecordID
			            inner join (dbo.DataBioSampleMaterial mat
							            left join dbo.LookupBioSampleTypes sty
							            on sty.SampleTypeID = mat.SampleTypeID
								            left join dbo.LookupBioSampleContainer sco
								            on sco.ContainerID = mat.ContainerID)
			            on mat.BioSamplingID = sam.BioSamplingID
            where
	            isnull(sam.IsAvailable,0) != 0 and
	            isnull(sam.IsDeleted,0) = 0 and
	            isnull(rcx.ClinicPID,'') = @PID
            order by
	            sam.BioSamplingID";
            // Not wrapped in try/catch, so exceptions other than SqlException, including parse
            // errors below, reach the caller.
            tbSamples = GetDataTable(sSQL);
            if (tbSamples != null && tbSamples.Rows.Count > 0)
            {
                foreach (DataRow drRow in tbSamples.Rows)
                {
                    // The NZ fallbacks only take effect when a column is DBNull, because
                    // DBNull.ToString() gives "". The query already replaces nulls for most of
                    // these columns. Container falls back to "0" rather than "".
                    // SamplingDateTimeEnd and Residue are taken as they are. Amount and Residue
                    // are numbers turned into text with the current culture, so their decimal
                    // separator follows the machine's settings.
                    colSamples.Add(new SampleDataStruct()
                    {
                        ClinicPID = drRow["ClinicPID"].ToString(),
                        BioSamplingID = Int32.Parse(drRow["BioSamplingID"].ToString()),
                        SamplingDateTimeBegin = NZ(drRow["SamplingDateTimeBegin"].ToString(), ""),
                        SamplingDateTimeEnd = drRow["SamplingDateTimeEnd"].ToString(),
                        SampleTypeID = Int32.Parse(NZ(drRow["SampleTypeID"].ToString(), "0")),
                        SampleType = NZ(drRow["SampleType"].ToString(), ""),
                        TissueID = Int32.Parse(NZ(drRow["TissueID"].ToString(), "0")),
                        ContainerID = Int32.Parse(NZ(drRow["ContainerID"].ToString(), "0")),
                        Container = NZ(drRow["Container"].ToString(), "0"),
                        SampleStorageID = Int32.Parse(NZ(drRow["SampleStorageID"].ToString(), "0")),
                        LocationID = Int32.Parse(NZ(drRow["LocationID"].ToString(), "0")),
                        Amount = NZ(drRow["Amount"].ToString(), ""),
                        UnitID = Int32.Parse(NZ(drRow["UnitID"].ToString(), "0")),
                        Residue = drRow["Residue"].ToString(),
                        ResidueUnitID = Int32.Parse(NZ(drRow["ResidueUnitID"].ToString(), "0"))
                    });
                }
            }
            // Drops the local reference only. The collection is self-contained.
            tbSamples = null;
            return colSamples;
        }

        /// <summary>
        /// Get all aliquots derived from samples and related to a study
        /// </summary>
        /// <param name="SampleID">Database unique id of the local bio sample</param>
        /// <param name="StudyID">The ID of the study</param>
        /// <value>Aliquot data</value>
        public ObservableCollection<AliquotDataStruct> GetAliquotCollection(string SampleID, string StudyID)
        {
            // Holds the query result until its rows are copied into AliquotDataStruct items.
            DataTable tbAliqs = new DataTable();
            ObservableCollection<AliquotDataStruct> colAliqs = new ObservableCollection<AliquotDataStruct>();
            // Returns the non-deleted aliquots of one available sampling that are linked to the
            // given study. Both IDs go through NZ and SqlInt: null or empty becomes 0, and
            // non-numeric text becomes null, which matches no row. A missing aliquot UnitID
            // becomes 83, but a stored 0 stays 0. This differs from the sample queries, where 0
            // also becomes 83. There is no DISTINCT, so an aliquot linked twice to the same study
            // appears twice.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"declare @SampleID int = " + SqlInt(NZ(SampleID, "0")) + @";
            declare @StudyID int = " + SqlInt(NZ(StudyID, "0")) + @";
            select
	            sam.BioSamplingID as SampleID,
	            isnull(stu.StudyDeclarationID,0) as StudyDeclarationID,
                Format(ali.DateTakenFromSample, 'yyyy-MM-ddTHH:mm:ss') as DecreaseDate,
	            ali.AliquotID,
	            isnull(ali.AliquotTypeID,0) as AliquotTypeID,
	            isnull(ali.Amount,0.0) as Amount,
	            isnull(ali.UnitID, 83) as UnitID,
	            isnull(ali.ContainerID,0) as ContainerID,
	            isnull(lsc.[Description],'') as Container
            from
	            dbo.DataBioRecords rcx
		            inner join dbo.DataBioSampling sam
		            on sam.RecordID = rcx.RecordID
			            inner join dbo.DataBioSampleMaterial mat
			            on mat.BioSamplingID = sam.BioSamplingID
				            inner join (dbo.DataBioAliquots ali
							            left join dbo.LookupBioSampleContainer lsc
							            on lsc.ContainerID = ali.ContainerID)
				            on ali.SampleMaterialID = mat.SampleMaterialID
                                inner join [dbo].[DataBioStudy] stu
					            on stu.AliquotID = ali.AliquotID
            where
	            isnull(stu.StudyDeclarationID,0) = @StudyID and
	            isnull(sam.IsAvailable, 0) != 0 and
	            isnull(sam.IsDeleted, 0) = 0 and
                ali.DeleteDate is null and
	            sam.BioSamplingID = @SampleID";
            // As in the other collection builders, only SqlException is handled inside
            // GetDataTable. Other exceptions propagate.
            tbAliqs = GetDataTable(sSQL);
            if (tbAliqs != null && tbAliqs.Rows.Count > 0)
            {
                foreach (DataRow drRow in tbAliqs.Rows)
                {
                    // SampleID and AliquotID come from join keys and are parsed without a
                    // fallback. The other integer columns are already null-replaced in SQL.
                    // DecreaseDate is "" when DateTakenFromSample is null, because Format returns
                    // null for it.
                    colAliqs.Add(new AliquotDataStruct()
                    {
                        SampleID = Int32.Parse(drRow["SampleID"].ToString()),
                        StudyDeclarationID = Int32.Parse(drRow["StudyDeclarationID"].ToString()),
                        DecreaseDate = drRow["DecreaseDate"].ToString(),
                        AliquotID = Int32.Parse(drRow["AliquotID"].ToString()),
                        AliquotTypeID = Int32.Parse(drRow["AliquotTypeID"].ToString()),
                        Amount = drRow["Amount"].ToString(),
                        UnitID = Int32.Parse(drRow["UnitID"].ToString()),
                        ContainerID = Int32.Parse(drRow["ContainerID"].ToString()),
                        Container = drRow["Container"].ToString()
                    });
                }
            }
            // Releases the local table reference. The built collection is what the caller
            // receives.
            tbAliqs = null;
            return colAliqs;
        }

        /// <summary>
        /// Get all sample data from local sample id
        /// </summary>
        /// <param name="SamplingID">Local unique id of the local bio sample</param>
        /// <value>Sample data</value>
        public DataTable GetPatientLocalSamples(string SamplingID)
        {
            // When the query is skipped or fails, this empty, column-less table is returned.
            DataTable tbSamples = new DataTable();
            int x = 0;
            // Same sample columns as GetSampleCollection, but selected by one BioSamplingID. Some
            // columns are not null-replaced here (SampleTypeID, TissueID, ContainerID, Container,
            // SampleStorageID, LocationID), so readers of this table may see DBNull in them. The
            // ID is written into the statement text as given, with "0" for null or empty.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"select distinct
	                            isnull(rcx.ClinicPID,'') as ClinicPID,
	                            sam.BioSamplingID,

	                            Format(sam.SamplingDateTimeBegin, 'yyyy-MM-ddTHH:mm:ss') as SamplingDateTimeBegin,
                                Format(sam.SamplingDateTimeEnd, 'yyyy-MM-ddTHH:mm:ss') as SamplingDateTimeEnd,

	                            mat.SampleTypeID,
                                isnull(sty.[Description],'') as SampleType,
	                            mat.TissueID,
	                            mat.ContainerID,
                                sco.[Description] as Container,
	                            mat.SampleStorageID,
	                            mat.LocationID,

	                            isnull(mat.Amount, 0.0) as Amount,
                                case when isnull(mat.UnitID,0) = 0
                                     then 83
                                     else mat.UnitID
                                end as UnitID,
                                COALESCE(mat.Residue, mat.Amount, 0) as Residue,
                                case when isnull(mat.ResidueUnitID,0) = 0
                                     then 
                                        case when isnull(mat.UnitID,0) = 0
                                             then 83
                                             else mat.UnitID
                                        end
                                     else
                                        mat.ResidueUnitID
                                end as ResidueUnitID
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join (dbo.DataBioSampleMaterial mat
							                            left join dbo.LookupBioSampleTypes sty
							                            on sty.SampleTypeID = mat.SampleTypeID
								                            left join dbo.LookupBioSampleContainer sco
								                            on sco.ContainerID = mat.ContainerID)
			                            on mat.BioSamplingID = sam.BioSamplingID
                            where
	                            isnull(sam.IsAvailable,0) != 0 and
	                            isnull(sam.IsDeleted,0) = 0 and
	                            sam.BioSamplingID = " + NZ(SamplingID, "0");
            try
            {
                // The query runs only when SamplingID parses as an Int32. Null, empty or
                // non-numeric input returns the empty table without touching the database. The
                // parsed value in x is not used further.
                if (Int32.TryParse(SamplingID, out x)) tbSamples = GetDataTable(sSQL);
            }
            catch (Exception ex)
            {
                // Catches errors outside SqlException, such as connection failures, and returns
                // the table as it stands.
                Logging.Log("GetPatientLocalSamples", ex);
            }

            return tbSamples;
        }

        /// <summary>
        /// Returns, as strings, the distinct BioSamplingIDs of one patient that are available, not
        /// deleted, and have at least one aliquot linked to the study currently held in
        /// Commons.SelectedStudyID. The result therefore changes with that global selection. There
        /// is no ORDER BY, so the order of the IDs is not fixed.
        /// </summary>
        public List<string> GetPatientSamplingIDs(string ClinicPID)
        {
            DataTable tbPatSamps = new DataTable();
            List<string> lstPatsampIDs = new List<string>();
            // An empty SelectedStudyID becomes 0, and a non-numeric one becomes null, which
            // matches nothing. A null or empty ClinicPID is compared as '', which selects records
            // without a PID.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"select distinct
	                            sam.BioSamplingID
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join dbo.DataBioSampleMaterial mat
			                            on mat.BioSamplingID = sam.BioSamplingID
				                            left join dbo.DataPatients pat
				                            on pat.PatientID = rcx.PatientID
					                            inner join dbo.DataBioAliquots dal
					                            on dal.SampleMaterialID = mat.SampleMaterialID
						                            inner join [dbo].[DataBioStudy] stu
						                            on stu.AliquotID = dal.AliquotID
                            where
	                            stu.StudyDeclarationID = " + SqlInt(NZ(Commons.SelectedStudyID, "0")) + @" and
	                            isnull(sam.IsAvailable,0) != 0 and
	                            isnull(sam.IsDeleted,0) = 0 and
	                            isnull(rcx.ClinicPID,'') = '" + SqlStr(NZ(ClinicPID, "")) + @"'";
            try
            {
                // Each row contributes one string, for example "1042". An empty result leaves the
                // list empty.
                tbPatSamps = GetDataTable(sSQL);
                if (tbPatSamps != null && tbPatSamps.Rows.Count > 0)
                {
                    foreach (DataRow drRow in tbPatSamps.Rows)
                        lstPatsampIDs.Add(drRow["BioSamplingID"].ToString());
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the list is returned with whatever it holds, usually
                // empty.
                Logging.Log("GetPatientSamplingIDs", ex);
            }
            finally
            {
                // Runs on both paths and only clears the local reference. The list is returned
                // afterwards either way.
                tbPatSamps = null;
            }
            return lstPatsampIDs;
        }

        /// <summary>
        /// Get all aliquot data from local sample id
        /// </summary>
        /// <value>Aliquot data</value>
        public DataTable GetPatientLocalAliquots(string SamplingID)
        {
            // The default result for skipped or failed queries: an empty table without columns.
            DataTable tbAliqs = new DataTable();
            int x = 0;
            try
            {
                // Like GetAliquotCollection, but the study comes from Commons.SelectedStudyID and
                // the raw table is returned. AliquotTypeID and ContainerID are not null-replaced
                // here. A missing UnitID becomes 83. Building the string inside the try means even
                // an unexpected failure while building it is logged.
                string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"select
                                --case when ali.DateTakenFromSample != null
                                --     then Format(ali.DateTakenFromSample, 'yyyy-MM-ddTHH:mm:ss')
                                --     else ''
                                --end as DecreaseDate,
                                Format(ali.DateTakenFromSample, 'yyyy-MM-ddTHH:mm:ss') as DecreaseDate,
	                            ali.AliquotID,
	                            ali.AliquotTypeID,
	                            isnull(ali.Amount,0.0) as Amount,
	                            isnull(ali.UnitID, 83) as UnitID,
	                            ali.ContainerID,
	                            isnull(lsc.[Description],'') as Container
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join dbo.DataBioSampleMaterial mat
			                            on mat.BioSamplingID = sam.BioSamplingID
				                            inner join (dbo.DataBioAliquots ali
							                            left join dbo.LookupBioSampleContainer lsc
							                            on lsc.ContainerID = ali.ContainerID)
				                            on ali.SampleMaterialID = mat.SampleMaterialID
                                                inner join [dbo].[DataBioStudy] stu
					                            on stu.AliquotID = ali.AliquotID
                            where
	                            stu.StudyDeclarationID = " + SqlInt(NZ(Commons.SelectedStudyID, "0")) + @" and
	                            isnull(sam.IsAvailable, 0) != 0 and
	                            isnull(sam.IsDeleted, 0) = 0 and
                                ali.DeleteDate is null and
	                            sam.BioSamplingID = " + NZ(SamplingID, "0");

                // Same Int32 gate as GetPatientLocalSamples. Input that does not parse skips the
                // query and returns the empty table.
                if (Int32.TryParse(SamplingID, out x)) tbAliqs = GetDataTable(sSQL);
            }
            catch (Exception ex)
            {
                // Logs failures other than SqlException, which GetDataTable already reports
                // through Message.
                Logging.Log("GetPatientLocalAliquots", ex);
            }

            return tbAliqs;
        }

        /// <summary>
        /// Returns where an aliquot is stored: type, type description, location ID, place and
        /// temperature. Both the storage row and its location must exist (inner joins), and the
        /// aliquot type must be non-zero, or the table is empty. An aliquot with several storage
        /// rows yields several rows.
        /// </summary>
        public DataTable GetAliquotLocation(string AliquotID)
        {
            DataTable tbLoc = new DataTable();
            int aliID = 0;
            // A missing description, place or temperature becomes ''. A missing type or location
            // ID becomes 0.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"select
	                            dal.AliquotID,
	                            isnull(dal.AliquotTypeID,0) as AliquotTypeID,
	                            isnull(sat.[Description],'') as [Description],
	                            isnull(dbs.LocationID,0) as LocationID,
	                            isnull(loc.LocationPlace,'') as LocationDescription,
	                            --dbs.LocationDescription,
	                            isnull(loc.Temperatur,'') as Temperatur
                            from
	                            dbo.DataBioAliquots dal
		                            inner join (dbo.DataBioStorages dbs
						                            inner join dbo.LookupBioLocations loc
						                            on loc.LocationID = dbs.LocationID)
		                            on dbs.AliquotID = dal.AliquotID
			                            left join dbo.LookupBioSampleTypes sat
			                            on sat.SampleTypeID = dal.AliquotTypeID
                            where
	                            isnull(dal.AliquotTypeID,0) != 0 and
	                            dal.AliquotID = " + NZ(AliquotID, "0");
            try
            {
                // The query runs only for an AliquotID that parses as an Int32. Otherwise the
                // empty default table is returned.
                if (Int32.TryParse(AliquotID, out aliID)) tbLoc = GetDataTable(sSQL);
            }
            catch (Exception ex)
            {
                Logging.Log("GetAliquotLocation", ex);
            }

            return tbLoc;
        }

        /// <summary>
        /// Get all aliquot data from aliquot id
        /// </summary>
        /// <value>Aliquot data</value>
        public AliquotLocationStruct GetAliquotLocationCollection(string AliquotID)
        {
            // Returned when nothing is found or the query is skipped. The caller then sees the
            // default member values of a newly created AliquotLocationStruct.
            DataTable tbLoc = new DataTable();
            AliquotLocationStruct locres = new AliquotLocationStruct();
            // Same statement as GetAliquotLocation. It is repeated here so the method can build
            // its own struct.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"select
	                            dal.AliquotID,
	                            isnull(dal.AliquotTypeID,0) as AliquotTypeID,
	                            isnull(sat.[Description],'') as [Description],
	                            isnull(dbs.LocationID,0) as LocationID,
	                            isnull(loc.LocationPlace,'') as LocationDescription,
	                            --dbs.LocationDescription,
	                            isnull(loc.Temperatur,'') as Temperatur
                            from
	                            dbo.DataBioAliquots dal
		                            inner join (dbo.DataBioStorages dbs
						                            inner join dbo.LookupBioLocations loc
						                            on loc.LocationID = dbs.LocationID)
		                            on dbs.AliquotID = dal.AliquotID
			                            left join dbo.LookupBioSampleTypes sat
			                            on sat.SampleTypeID = dal.AliquotTypeID
                            where
	                            isnull(dal.AliquotTypeID,0) != 0 and
	                            dal.AliquotID = " + NZ(AliquotID, "0");
            try
            {
                int i = 0;
                // Non-numeric, null or empty IDs skip the query entirely, and the default struct
                // is returned.
                if (Int32.TryParse(AliquotID, out i))
                {
                    tbLoc = GetDataTable(sSQL);
                    if (tbLoc != null && tbLoc.Rows.Count > 0)
                    {
                        // Only the first row is used. With several storage rows and no ORDER BY,
                        // which location is picked is not fixed.
                        DataRow drLoc = tbLoc.Rows[0];
                        // The NZ fallbacks cover DBNull, which ToString turns into "". For
                        // example, a DBNull LocationID becomes "0" and then 0.
                        locres = new AliquotLocationStruct()
                        {
                            AliquotID = Int32.Parse(NZ(drLoc["AliquotID"].ToString(), "0")),
                            AliquotTypeID = Int32.Parse(NZ(drLoc["AliquotTypeID"].ToString(), "0")),
                            Description = NZ(drLoc["Description"].ToString(),""),
                            LocationID = Int32.Parse(NZ(drLoc["LocationID"].ToString(), "0")),
                            LocationDescription = NZ(drLoc["LocationDescription"].ToString(),""),
                            Temperatur = NZ(drLoc["Temperatur"].ToString(),"")
                        };
                    }
                    // Sits inside the TryParse branch, so it is reached only when the query ran.
                    // It just releases the reference.
                    tbLoc = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a parse error in the mapping above, is logged, and the
                // struct as it stands is returned.
                Logging.Log("GetAliquotLocationCollection", ex);
            }
            return locres;
        }

        /// <summary>
        /// Get the list of all active studies in a collection for data export
        /// </summary>
        /// <value>Active study IDs and names in a list</value>
        public ObservableCollection<StudyStruct> GetStudyCollection()
        {
            // Despite its name, this holds the study list from the query below.
            DataTable tbAliqs = new DataTable();
            ObservableCollection<StudyStruct> colStu = new ObservableCollection<StudyStruct>();
            // Only studies with IsActive = 1 are listed. A null IsActive counts as inactive. With
            // no ORDER BY, the order of the studies follows the server.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"SELECT distinct
	                            sd.[StudyDeclarationID] as [ID],
                                isnull(sd.[Declaration],'') as [Study]
                            FROM 
	                            [dbo].[LookupBioStudyDeclaration] sd
                            where
	                            ISNULL(sd.[IsActive], 0) = 1";
            try
            {
                tbAliqs = GetDataTable(sSQL);
                if (tbAliqs != null && tbAliqs.Rows.Count > 0)
                {
                    foreach (DataRow drRow in tbAliqs.Rows)
                    {
                        // The ID is kept as text, for example "7". This matches the string StudyID
                        // parameters taken by the other methods here.
                        colStu.Add(new StudyStruct()
                        {
                            StudyID = drRow["ID"].ToString(),
                            StudyName = drRow["Study"].ToString()
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log("GetStudyCollection", ex);
            }
            return colStu;
        }

        /// <summary>
        /// Get all processing steps of an aliquot
        /// </summary>
        /// <value>Aliquot processing steps</value>
        [Obsolete("do not use any more", true)]
        public List<ProcessData> GetAliquotProcessings (string AliquotID)
        {
            // Creates the helper on first use and reuses it on later calls of the export methods.
            _exp = _exp ?? new ExportStructHelper();
            List<ProcessData> listProc = new List<ProcessData>();
            DataTable tbProc = new DataTable();
            int x = 0;
            // The aliquot ID is placed into the text as given. The query runs only after the
            // TryParse check below succeeds.
            string sSQL = "use [" + Commons.DatabaseName + "]" +
                            @"SELECT 
                                dps.AliquotProcessingStepID,
	                            dps.[AliquotID],
	                            format(dps.ProcessingDate, 'yyyy-MM-ddTHH:mm:ss') as ProcessingDate,
	                            lpt.[Description_DE] as ProcessingType,
	                            lsd.Declaration as StudyDeclaration,
	                            lsd.Comment as StudyDeclarationComment,
	                            dps.[Comment]
                            FROM 
	                            [dbo].[DataBioAliquotProcessingSteps] dps
		                            inner join dbo.LookupBioProcessingTypes lpt
		                            on lpt.ProcessingTypeID = dps.ProcessingTypeID
			                            left join [dbo].[LookupBioStudyDeclaration] lsd
			                            on lsd.StudyDeclarationID = dps.[StudyDeclarationID]
                            where
	                            dps.AliquotID = " + AliquotID + @"
                            order by
	                            dps.[AliquotID],
	                            dps.AliquotProcessingStepID";
            try
            {
                // Non-numeric IDs skip the query and return an empty list.
                if (Int32.TryParse(AliquotID, out x))
                {
                    tbProc = GetDataTable(sSQL);
                    if (tbProc != null && tbProc.Rows.Count > 0)
                    {
                        foreach (DataRow drRow in tbProc.Rows)
                        {
                            // Each step becomes one ProcessData with minute precision, in the
                            // order of the ORDER BY (AliquotProcessingStepID). Comment is filled
                            // from the study declaration's comment column, and line breaks pass
                            // through ReplCR.
                            listProc.Add(new ProcessData()
                            {
                                IDContainer = _exp.GetFlexibleID(true, "PROCESSINGID", _exp.IDformat(IDtarget.Process, drRow["AliquotProcessingStepID"].ToString())),
                                ProcessKind = _exp.ReplCR(drRow["ProcessingType"].ToString()),
                                ProcessTime = new ProcessTime() { Date = drRow["ProcessingDate"].ToString(), Precision = "MINUTE" },
                                Comment = _exp.ReplCR(drRow["StudyDeclarationComment"].ToString())
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log("GetAliquotProcessings", ex);
            }
            finally
            {
                // Runs on success and on failure. The list built so far is returned afterwards.
                tbProc = null;
            }

            return listProc;
        }

        /// <summary>
        /// Get all study related data about an aliquot
        /// </summary>
        /// <value>Aliquot study data</value>
        [Obsolete("do not use any more", true)]
        public List<StudyData> GetAliquotStudyData(string AliquotID)
        {
            _exp = _exp ?? new ExportStructHelper();
            List<StudyData> listStudy = new List<StudyData>();
            DataTable tbStu = new DataTable();
            int x = 0;
            // Operation dates are formatted as text with seconds, but the items mark them with DAY
            // precision.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"SELECT 
                                std.StudyDeclarationID,
	                            --stu.PatientConsentObtained,
	                            --stu.StudyGroupID,
	                            Format(std.OperationDateFrom, 'yyyy-MM-ddTHH:mm:ss') as OperationDateFrom,
	                            Format(std.OperationDateTo, 'yyyy-MM-ddTHH:mm:ss') as OperationDateTo,
	                            std.Declaration,
	                            std.StudyAim,
	                            std.Comment
                            FROM 
	                            [dbo].[DataBioStudy] stu
		                            inner join dbo.LookupBioStudyDeclaration std
		                            on stu.StudyDeclarationID = std.StudyDeclarationID
                            where
	                            stu.AliquotID = " + AliquotID;
            try
            {
                // The query runs only for an Int32-parsable AliquotID. Otherwise the list stays
                // empty.
                if (Int32.TryParse(AliquotID, out x))
                {
                    tbStu = GetDataTable(sSQL);
                    if (tbStu != null && tbStu.Rows.Count > 0)
                    {
                        foreach (DataRow drRow in tbStu.Rows)
                        {
                            // One StudyData item per linked study. ReplCR is applied to the text
                            // fields declaration, aim and comment.
                            listStudy.Add(new StudyData()
                            {
                                IDContainer = _exp.GetFlexibleID(true, "StudyID", _exp.IDformat(IDtarget.Study, drRow["StudyDeclarationID"].ToString())),
                                Declaration = _exp.ReplCR(drRow["Declaration"].ToString()),
                                OperationBegin = new OperationDate() { Date = drRow["OperationDateFrom"].ToString(), Precision = "DAY" },
                                OperationEnd = new OperationDate() { Date = drRow["OperationDateTo"].ToString(), Precision = "DAY" },
                                StudyAim = _exp.ReplCR(drRow["StudyAim"].ToString()),
                                Comment = _exp.ReplCR(drRow["Comment"].ToString())
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log("GetAliquotStudyData", ex);
            }
            finally
            {
                // Clears the local table reference whether or not an exception occurred.
                tbStu = null;
            }

            return listStudy;
        }

        /// <summary>
        /// Get all Clinic-PIDs related to a selected study
        /// </summary>
        /// <value>List of the Clinic-PIDs</value>
        [Obsolete("do not use any more", true)]
        public List<string> GetStudyPatientIDs(string StudyID)
        {
            List<string> listPatID = new List<string>();
            DataTable tbStuPID = new DataTable();
            // Non-numeric or null StudyID becomes the literal null and matches nothing.
            // Availability and deletion flags are not checked here.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"select distinct
	                            rcx.ClinicPID
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join dbo.DataBioSampleMaterial mat
			                            on mat.BioSamplingID = sam.BioSamplingID
				                            inner join dbo.DataBioAliquots dal
				                            on dal.SampleMaterialID = mat.SampleMaterialID
					                            inner join [dbo].[DataBioStudy] stu
					                            on stu.AliquotID = dal.AliquotID
                            where
	                            stu.StudyDeclarationID = " + SqlInt(StudyID);
            // No try/catch, so exceptions other than SqlException reach the caller.
            tbStuPID = GetDataTable(sSQL);
            if (tbStuPID != null && tbStuPID.Rows.Count > 0)
            {
                foreach (DataRow dr in tbStuPID.Rows)
                    listPatID.Add(dr["ClinicPID"].ToString());
            }

            return listPatID;
        }

        /// <summary>
        /// Converts a string list to a SQL compatible array string
        /// </summary>
        /// <param name="lst">A list of strings</param>
        /// <value>A SQL compatible array string</value>
        [Obsolete("do not use any more", true)]
        public string ConvertListToSQLArray(List<string> lst)
        {
            string sRes = string.Empty;
            // Items are inserted as they are, without quoting. ["3","7"] gives "(3,7)", and an
            // empty list gives "()". Because the comma test looks at the text built so far, an
            // empty first item swallows the next comma: ["","5"] gives "(5)", while ["5",""] gives
            // "(5,)".
            foreach (string s in lst)
                sRes += ((string.IsNullOrEmpty(sRes)) ? string.Empty : ",") + s;
            return "(" + sRes + ")";
        }

        /// <summary>
        /// Fetch the last used settings to apply them
        /// at the next start up
        /// </summary>
        /// <value>DataTable with settings</value>
        public DataTable LoadSettings()
        {
            DataTable tbSettings = new DataTable();
            try
            {
                // TOP 1 without ORDER BY returns one row of the settings table, and which row is
                // not fixed when there are several. An empty table gives a table with these
                // columns and no rows.
                string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"SELECT TOP 1 
	                            sz.[ID],
	                            sz.[DataBaseLastUsed],
	                            sz.[StudyID],
                                sz.[DrarotecTTU],
	                            sz.[CityCode],
	                            sz.[ICDdiagnosis],
	                            sz.[LastUser],
	                            sz.[LastDRAROTECUser],
	                            sz.[LastChanged]
                                FROM 
	                                [dbo].[SystemVELNOVO] sz";
                // A SqlException leaves the message in Message and still returns a table. Other
                // errors are caught below.
                tbSettings = GetDataTable(sSQL);
            }
            catch (Exception ex)
            {
                Logging.Log("GetPatientLocalAliquots", ex);
            }
            return tbSettings;
        }

        /// <summary>
        /// Saves important program settings to the local db
        /// </summary>
        /// <param name="StudyID">ID of the active study in the GUI</param>
        /// <param name="CityCode">City where the PIDs are taken</param>
        /// <param name="ICDs">Selected ICD codes in the GUI</param>
        public void SaveSettings(string StudyID, string CityCode, string ICDs)
        {
            // Every value is written as a quoted string literal after SqlStr doubling, and null or
            // empty inputs become ''. The database name, the two user names and the DrarotecTTU
            // value come from Commons, not from the parameters.
            string sSQL = string.Empty;
            // When the table has any row, only the row with ID 1 is updated. If rows exist but
            // none has ID 1, nothing changes. The insert branch does not set DrarotecTTU, so that
            // column starts out with its default until the next save updates it.
            sSQL = "use [" + Commons.DatabaseName + "];" +
                    @"if (select count(*) from [dbo].[SystemVELNOVO]) > 0
	                begin
		                update sz
		                set sz.[DataBaseLastUsed] = isnull('" + SqlStr(NZ(Commons.DatabaseName,"")) + @"',''),
			                sz.[StudyID] = isnull('" + SqlStr(NZ(StudyID, "")) + @"',0),
                            sz.[DrarotecTTU] = isnull('" + SqlStr(NZ(Commons.DrarotecTTU, "")) + @"',''),
			                sz.[CityCode] = isnull('" + SqlStr(NZ(CityCode, "")) + @"',''),
			                sz.[ICDdiagnosis] = isnull('" + SqlStr(NZ(ICDs, "")) + @"',''),
			                sz.[LastUser] = isnull('" + SqlStr(NZ(Commons.GarvedexUser,"")) + @"',''),
			                sz.[LastDRAROTECUser] = isnull('" + SqlStr(NZ(Commons.DRAROTECUser, "")) + @"',''),
			                sz.[LastChanged] = Getdate()
		                FROM 
			                [dbo].[SystemVELNOVO] sz
		                where
			                sz.ID = 1;
	                end else begin
		                insert into [dbo].[SystemVELNOVO] 
			                ([DataBaseLastUsed],[StudyID],[CityCode],[ICDdiagnosis],[LastUser],[LastDRAROTECUser],[LastChanged])
		                values (isnull('" + SqlStr(NZ(Commons.DatabaseName, "")) + @"',''),isnull('" + SqlStr(NZ(StudyID, "")) + @"',0),
                                isnull('" + SqlStr(NZ(CityCode, "")) + @"',''),isnull('" + SqlStr(NZ(ICDs, "")) + @"',''),
                                isnull('" + SqlStr(NZ(Commons.GarvedexUser,"")) + @"',''),isnull('" + SqlStr(NZ(Commons.DRAROTECUser,"")) + @"',''),Getdate())
	                end";
            // The write goes through Database.SQLWrite instead of GetDataTable. Its outcome and
            // error handling are left to Database, and this method returns nothing.
            _dbs.SQLWrite(sSQL);
        }

        /// <summary>
        /// Fetch all patients with DB BioRecord and data
        /// on them that are related to an active study
        /// </summary>
        /// <param name="StudyID">Study ID</param>
        /// <value>The list of patients of the study</value>
        public DataTable GetNewBioStudyPatients(string StudyID)
        {
            // GetDataTable's table is returned directly. It can be empty or without columns when
            // the connection is not open.
            DataTable tbPat = new DataTable();
            // Trailing spaces are trimmed from ClinicPID on both sides of the match, so "A12 "
            // matches "A12". Rtrim(null) stays null, and null never equals null, so records
            // without a PID are never returned. This differs from GetPatients(StudyID). StudyID
            // goes through SqlInt without NZ, so null or non-numeric input yields no rows.
            // StartDate is not defaulted.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"set dateformat dmy;
                            declare @DefaultBirth datetime = convert(datetime, '01.01.1800 00:00:00', 104);
                            declare @StudyID int = " + SqlInt(StudyID) + @";
                            with StudyPats as
                            (
	                            select distinct
		                            Rtrim(rcx.ClinicPID) as ClinicPID
	                            from
		                            dbo.DataBioRecords rcx
			                            inner join dbo.DataBioSampling sam
			                            on sam.RecordID = rcx.RecordID
				                            inner join dbo.DataBioSampleMaterial mat
				                            on mat.BioSamplingID = sam.BioSamplingID
					                            inner join dbo.DataBioAliquots dal
					                            on dal.SampleMaterialID = mat.SampleMaterialID
						                            left join [dbo].[DataBioStudy] stu
						                            on stu.AliquotID = dal.AliquotID
	                            where
		                            stu.StudyDeclarationID = @StudyID
                            )
                            select distinct
	                            rcx.RecordID,
	                            rcx.ClinicPID,
                                Format(rcx.[ExaminationStartDate], 'yyyy-MM-ddT00:00:00') as StartDate,
	                            Format(isnull(pat.DateBirth, @DefaultBirth), 'yyyy-MM-ddT00:00:00') as DateBirth,
                                Format(isnull(pat.DateBirth, @DefaultBirth), 'yyyy') as YearBirth,

	                            case isnull(pat.GenderID, 3)
                                    when 1 then 'MALE'
                                    when 2 then 'FEMALE'
                                    when 3 then 'UNKNOWN'
                                end as Gender
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join dbo.DataBioSampleMaterial mat
			                            on mat.BioSamplingID = sam.BioSamplingID
			                            left join (dbo.DataPatients pat
								                            left join dbo.LookupGender lge
								                            on lge.GenderID = isnull(pat.GenderID,3))
				                            on pat.PatientID = rcx.PatientID
                            where
	                            isnull(sam.IsAvailable,0) != 0 and
	                            isnull(sam.IsDeleted,0) = 0 and
	                            exists 
	                            (
		                            select	
			                            1
		                            from
			                            StudyPats sp
		                            where
			                            Rtrim(rcx.ClinicPID) = sp.ClinicPID
	                            )";
            // No try/catch. Only SqlException is handled, inside GetDataTable.
            tbPat = GetDataTable(sSQL);
            return tbPat;
        }

        /// <summary>
        /// Fetch all samples per patient of a bio study
        /// </summary>
        /// <param name="PID">The clinic-patient id</param>
        /// <param name="StudyID">The study id</param>
        /// <value>A list of patient samples</value>
        public DataTable GetNewBioStudySamples(string PID, string StudyID)
        {
            // Holds the result of the query, which is returned as it is.
            DataTable tbSamp = new DataTable();
            // Lists the sample materials of one patient in one study, one row per material and
            // study, ordered by PID and sampling ID. Unlike the other sample queries, this one
            // does not check IsAvailable or IsDeleted. A null ClinicPID never matches @PID. A PID
            // longer than 30 characters is cut to 30 when assigned to @PID. A missing SampleAmUnit
            // becomes 83, and a missing ResidueUnitID becomes 0.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"declare @PID nvarchar(30) = '" + SqlStr(PID) + @"';
                            declare @StudiesID int = " + SqlInt(StudyID) + @";

                            select distinct
	                            rcx.ClinicPID,

	                            stu.StudyDeclarationID as StudyID,

	                            sam.BioSamplingID as SampleID,

	                            mat.SampleTypeID,
	                            mat.ContainerID as SampleContainerID,
	                            isnull(mat.Amount,0.0) as SampleAmount,
	                            isnull(mat.UnitID,83) as SampleAmUnit,

	                            isnull(mat.Residue,0.0) as Residue,
	                            isnull(mat.ResidueUnitID,0) as ResidueUnitID
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join dbo.DataBioSampleMaterial mat
			                            on mat.BioSamplingID = sam.BioSamplingID
				                            inner join dbo.DataBioAliquots dal
				                            on dal.SampleMaterialID = mat.SampleMaterialID
					                            left join [dbo].[DataBioStudy] stu
					                            on stu.AliquotID = dal.AliquotID
                            where
	                            stu.StudyDeclarationID = @StudiesID and
	                            rcx.ClinicPID = @PID
                            order by
	                            rcx.ClinicPID,
	                            sam.BioSamplingID";
            // Returned unchanged. A failed query leaves its text in Message.
            tbSamp = GetDataTable(sSQL);
            return tbSamp;
        }

        /// <summary>
        /// Fetch all aliquots from known samples from a bio study
        /// </summary>
        /// <param name="SampleID">The numeric biosampleid</param>
        /// <param name="StudyID">The study id</param>
        /// <value>All known aliquotes and their surrounding sample data</value>
        public DataTable GetNewBioStudyAliquots(string SampleID, string StudyID)
        {
            // Receives the combined sample and aliquot rows of the query below.
            DataTable tbAli = new DataTable();
            // A non-numeric StudyID becomes null, and isnull turns it into 0. The filter then
            // matches aliquots whose study ID is 0 or null. A non-numeric SampleID becomes null
            // and matches nothing. Storage and location are left-joined, so Temperature is null
            // for an aliquot without storage. An aliquot with two storage rows appears twice.
            // Missing unit IDs become 0 here, not 83.
            string sSQL = "use [" + Commons.DatabaseName + "];" +
                            @"declare @StudieID int = " + SqlInt(StudyID) + @";
                            declare @SampleID int = " + SqlInt(SampleID) + "	;" +
                            @"select
	                            stu.StudyDeclarationID,
	                            sam.BioSamplingID as SampleID,
	                            mat.SampleTypeID,
	                            mat.ContainerID as SampleContainerID,
	                            isnull(mat.Amount,0.0) as SampleAmount,
	                            isnull(mat.UnitID,0) as SampleAmUnit,

	                            isnull(mat.Residue,0.0) as Residue,
	                            isnull(mat.ResidueUnitID,0) as ResidueUnitID,

                                Format(ali.DateTakenFromSample, 'yyyy-MM-ddTHH:mm:ss') as DecreaseDate,
	                            ali.AliquotID,
	                            ali.AliquotTypeID,
	                            isnull(ali.Amount,0.0) as Amount,
	                            isnull(ali.UnitID,0) as UnitID,
	                            ali.ContainerID,
	                            lsc.[Description] as Container,

	                            loc.Temperatur as Temperature
                            from
	                            dbo.DataBioRecords rcx
		                            inner join dbo.DataBioSampling sam
		                            on sam.RecordID = rcx.RecordID
			                            inner join dbo.DataBioSampleMaterial mat
			                            on mat.BioSamplingID = sam.BioSamplingID
				                            inner join (dbo.DataBioAliquots ali
							                            left join dbo.LookupBioSampleContainer lsc
							                            on lsc.ContainerID = ali.ContainerID
							                            left join (dbo.DataBioStorages dbs
									                            left join dbo.LookupBioLocations loc
									                            on loc.LocationID = dbs.LocationID)
						                            on dbs.AliquotID = ali.AliquotID)
				                            on ali.SampleMaterialID = mat.SampleMaterialID
                                                inner join [dbo].[DataBioStudy] stu
					                            on stu.AliquotID = ali.AliquotID
                            where
	                            isnull(stu.StudyDeclarationID, 0) = isnull(@StudieID,0) and
	                            isnull(sam.IsAvailable,0) != 0 and
	                            isnull(sam.IsDeleted,0) = 0 and
                                ali.DeleteDate is null and
	                            sam.BioSamplingID = @SampleID";
            // No try/catch of its own, like the other GetNewBioStudy methods.
            tbAli = GetDataTable(sSQL);
            return tbAli;
        }

        /// <summary>
        /// Internal Text Null Empty string handler
        /// </summary>
        /// <param name="Input">Input string that should be cleaned to return empty string</param>
        /// <param name="DefaultStr">A default value that should be taken if Input string is empty or null.</param>
        /// <value>Returns the "DefaultStr" if the "Input" is null or empty. Otherwise returns "Input"</value>
        private string NZ(string Input, string DefaultStr = "")
        {
            // Only null and "" are replaced. Whitespace such as " " is returned unchanged, so NZ("
            // ", "0") gives " ". For example, NZ(null, "0") gives "0", and NZ("12", "0") gives
            // "12".
            string sReturn = DefaultStr;
            if (!string.IsNullOrEmpty(Input)) sReturn = Input;
            return sReturn;
        }

        /// <summary>
        /// Escapes a text value for use inside a SQL string literal
        /// </summary>
        private string SqlStr(string Input)
        {
            // Doubling each single quote keeps the value inside the surrounding '...' literal:
            // "a'b" becomes "a''b". Null becomes "", so the literal is ''.
            return (Input ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Returns the value as SQL integer literal, or null if it is no number
        /// </summary>
        private string SqlInt(string Input)
        {
            // Parses as a long with the invariant culture. NumberStyles.Integer allows surrounding
            // whitespace and a leading sign, so " -12 " gives "-12", while "12.5", "1,000" and
            // null give "null". A value beyond the int range, such as "9999999999", is still
            // returned. Assigning it to an int variable in the SQL then raises an overflow
            // SqlException, which GetDataTable reports in Message.
            long lValue;
            if (long.TryParse(Input, NumberStyles.Integer, CultureInfo.InvariantCulture, out lValue))
                return lValue.ToString(CultureInfo.InvariantCulture);
            return "null";
        }
        #endregion


    }
}
